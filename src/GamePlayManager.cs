/*
 * Runs one gameplay round as a small state machine on Time.timeScale and the GameStatus key. The
 * round starts at scale 1 with status 0; a trigger hit by the player car or the train ends it at
 * scale 0.9 with status 3 or 1, and pausing drops the scale to 0. The end handlers award Socres
 * money, mark the next Level_ key and show result panels. NEXT, Restart and MainMenu then restore
 * scale 1 and load a scene, and ad calls happen only while Removeads is 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
	// GAME STATUS - 0:IN PROGRESS, 1:OVERTAKEN BY TRAIN, 3: MISSION COMPLETED

	// Panels
	public GameObject MISSIONCOMPLETE_Panel;
	public GameObject GAMEOVER_Panel;
	public GameObject PAUSED_Panel;
	public GameObject GAMEPLAY_Panel;
	public GameObject Loading_Panel;

	public Text CurrentMission;
	public Text CurrentScores;
	public Text TotalScores;

	/// <summary>
	/// MissionCompleted switches TempLastCamCar on only when GameStatus is 3.
	/// </summary>
	public GameObject TempLastCamCar;
	public GameObject TempLastCamTrain;

	public AudioClip impact;
	AudioSource audioSource;	

	void Start ()
	{
		if (!PlayerPrefs.HasKey ("GameStatus"))
		{
			PlayerPrefs.SetInt ("GameStatus", 0);
		}
		// Reset every round, overriding whatever status the previous round stored.
		PlayerPrefs.SetInt ("GameStatus", 0);
		audioSource = GetComponent<AudioSource> ();

		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			 
			AdsManager.Instance.HideBanner ();
		}
		CurrentMission.text = "MISSION : " + PlayerPrefs.GetInt ("CurrentMission");
		CurrentScores.text = " ";
		TotalScores.text = " ";

		Loading_Panel.SetActive (false);
		// The MeshRenderer on this trigger object is shown for play and hidden again once the
		// round ends.
		GetComponent<MeshRenderer> ().enabled = true;
		GAMEOVER_Panel.SetActive (false);
		MISSIONCOMPLETE_Panel.SetActive (false);
		PAUSED_Panel.SetActive (false);

		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			AudioListener.pause = true;
		} else
		{
			AudioListener.pause = false;
		}



	}

	void Update ()
	{
		// Scale 0.9 marks a finished round and 0 a paused one; both hide the in-play HUD every
		// frame, while scale 1 leaves it alone.
		if (Time.timeScale <= 0.9f)
		{
			GAMEPLAY_Panel.SetActive (false);
		}

	}

	void OnTriggerEnter (Collider col)
	{
		// The timeScale == 1 tests stop the car or the train from ending the game again after it has
		// already ended or paused at 0.9 or 0.
		if (col.gameObject.tag == "Player" && Time.timeScale == 1f)
		{
			GetComponent<MeshRenderer> ().enabled = false;
			PlayerPrefs.SetInt ("GameStatus", 3);
			MissionCompleted ();
		}
		if (col.gameObject.tag == "TrainEngine" && Time.timeScale == 1f)
		{
			GetComponent<MeshRenderer> ().enabled = false;
			PlayerPrefs.SetInt ("GameStatus", 1);
			GameOver ();
		}
	}

	public void NEXT ()
	{
		// Scale goes back to 1 first because the end screens leave it at 0.9.
		Time.timeScale = 1f; 
		audioSource.PlayOneShot (impact, 0.7f);
		Loading_Panel.SetActive (true);
		// After mission 20 the scene reloads and CurrentMission stays 20; otherwise it advances,
		// so 10 becomes 11 and GAMEPLAY_ROCK loads.
		if (PlayerPrefs.GetInt ("CurrentMission") == 20)
		{
			// LEVELS Complete
			Application.LoadLevel(Application.loadedLevel);
		} else
		{
			PlayerPrefs.SetInt ("CurrentMission", PlayerPrefs.GetInt ("CurrentMission") + 1);
			int cm = PlayerPrefs.GetInt ("CurrentMission");
			if (cm == 1 || cm == 3 || cm == 5 || cm == 7 || cm == 9)
			{
				     
				Application.LoadLevel("GAMEPLAY_JUNGLE");
			}
			if (cm == 2 || cm == 4 || cm == 6 || cm == 8 || cm == 10)
			{
				     
				Application.LoadLevel("GAMEPLAY_CITY");
			}
			audioSource.PlayOneShot (impact, 0.7f);
			if (cm == 11 || cm == 13 || cm == 15 || cm == 17 || cm == 19)
			{
				     
				Application.LoadLevel("GAMEPLAY_ROCK");
			}
			audioSource.PlayOneShot (impact, 0.7f);
			if (cm == 12 || cm == 14 || cm == 16 || cm == 18 || cm == 20)
			{
				     
				Application.LoadLevel("GAMEPLAY_SNOW");
			}
			audioSource.PlayOneShot (impact, 0.7f);
		}
	}

	public void MainMenu ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Loading_Panel.SetActive (true);
		Time.timeScale = 1f;
		   
		// Loads build index 0 by number.
		Application.LoadLevel (0);
	}

	public void Restart ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Loading_Panel.SetActive (true);
		Time.timeScale = 1f;
		   
		// Reloads the same scene, so Start resets GameStatus, the panels and the audio state.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void GamePaused ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		// Scale 0 halts physics and FixedUpdate movement; GameResumed restores scale 1.
		AudioListener.pause = true;
		Time.timeScale = 0f; 
		GAMEOVER_Panel.SetActive (false);
		MISSIONCOMPLETE_Panel.SetActive (false);
		GAMEPLAY_Panel.SetActive (false);
		PAUSED_Panel.SetActive (true);

		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			 
			AdsManager.Instance.ShowBannerAtTop ();
			 
			AdsManager.Instance.S_Heyzapp_Applovin_Startapp ();

		}




	}

	public void GameResumed ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			AdsManager.Instance.HideBanner ();
		}
		// The pause forced the listener off, so the saved Sound choice is reapplied instead of
		// simply unpausing.
		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			AudioListener.pause = true;
		} else
		{
			AudioListener.pause = false;
		}
		Time.timeScale = 1f;    
		GAMEOVER_Panel.SetActive (false);
		MISSIONCOMPLETE_Panel.SetActive (false);
		GAMEPLAY_Panel.SetActive (true);
		PAUSED_Panel.SetActive (false);
	}

	public void MissionCompleted ()
	{
		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			AdsManager.Instance.ShowBannerAtTop ();
			 
			AdsManager.Instance.S_Unity_Heyzapp_Startapp ();
		}

		if (PlayerPrefs.GetInt ("GameStatus") == 3)
		{
			TempLastCamCar.SetActive (true);
		}

		// Sets the next mission's Level_ key to 2, which the main menu reads when styling its
		// level buttons; mission 20 has no next key.
		if (PlayerPrefs.GetInt ("CurrentMission") == 20)
		{
			// LEVELS Complete
		} else
		{
			PlayerPrefs.SetInt ("Level_" + (PlayerPrefs.GetInt ("CurrentMission") + 1), 2);
		}

		// Reward bands by mission: 1 to 3 pays 200, 300 or 400; 4 to 6 pays 400, 500 or 600; every
		// other mission pays 700, 800 or 900. Each is picked evenly because integer Random.Range
		// excludes 3. Example: mission 5 rolling 1 pays 500, so Socres of 1200 shows a total of
		// 1700.
		if (PlayerPrefs.GetInt ("CurrentMission") <= 3 && PlayerPrefs.GetInt ("CurrentMission") >= 1)
		{
			int s = Random.Range (0, 3);
			if (s == 0) s = 200;
			if (s == 1) s = 300;
			if (s == 2) s = 400;
			// total is computed before the write, so it equals the newly stored balance.
			int total = PlayerPrefs.GetInt ("Socres") + s;
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") + s);
			CurrentScores.text = "Current Achievements : $" + s;
			TotalScores.text = "Total Achievements : $" + total;
		} else if (PlayerPrefs.GetInt ("CurrentMission") <= 6 && PlayerPrefs.GetInt ("CurrentMission") >= 4)
		{
			int s = Random.Range (0, 3);
			if (s == 0) s = 400;
			if (s == 1) s = 500;
			if (s == 2) s = 600;
			int total = PlayerPrefs.GetInt ("Socres") + s;
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") + s);
			CurrentScores.text = "Current Achievements : $" + s;
			TotalScores.text = "Total Achievements : $" + total;
		} else if (PlayerPrefs.GetInt ("CurrentMission") <= 10 && PlayerPrefs.GetInt ("CurrentMission") >= 7)
		{
			int s = Random.Range (0, 3);
			if (s == 0) s = 700;
			if (s == 1) s = 800;
			if (s == 2) s = 900;
			int total = PlayerPrefs.GetInt ("Socres") + s;
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") + s);
			CurrentScores.text = "Current Achievements : $" + s;
			TotalScores.text = "Total Achievements : $" + total;
		} else
		{
			int s = Random.Range (0, 3);
			if (s == 0) s = 700;
			if (s == 1) s = 800;
			if (s == 2) s = 900;
			int total = PlayerPrefs.GetInt ("Socres") + s;
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") + s);
			CurrentScores.text = "Current Achievements : $" + s;
			TotalScores.text = "Total Achievements : $" + total;
		}


		GAMEOVER_Panel.SetActive (false);
		MISSIONCOMPLETE_Panel.SetActive (true);
		GAMEPLAY_Panel.SetActive (false);
		PAUSED_Panel.SetActive (false);
		// Using 0.9 rather than 0 keeps the world running slightly slowed behind the panel, while
		// the 1.0 test in OnTriggerEnter blocks a second finish.
		Time.timeScale = 0.9f;
		AudioListener.pause = true;
	}

	public void GameOver ()
	{

		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			AdsManager.Instance.ShowBannerAtTop ();
			AdsManager.Instance.S_Heyzapp_CB_StartApp ();
		}

		// A loss pays nothing: s is 0, so the balance is rewritten unchanged and $0 is shown.
		int s = 0;
		int total = PlayerPrefs.GetInt ("Socres") + s;
		PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") + s);
		CurrentScores.text = "Current Achievements : $" + s;
		TotalScores.text = "Total Achievements : $" + total;
		GAMEOVER_Panel.SetActive (true);
		MISSIONCOMPLETE_Panel.SetActive (false);
		GAMEPLAY_Panel.SetActive (false);
		PAUSED_Panel.SetActive (false);
		Time.timeScale = 0.9f;
		AudioListener.pause = true;
	}

	public void RateUs ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.carvstrain.realracing.sim");
	}
}
