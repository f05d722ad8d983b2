/*
 * Controls the main menu's three panels and seeds the persistent keys the other screens read:
 * Sound, Removeads, CurrentMission, Socres and one Level_ key per level. Start also styles the
 * buttons in LevelsPanel from those keys, with child index x standing for level x, and animates
 * the furthest one reached. Escape drives back navigation, Levels stores the chosen mission as
 * build index 2 loads, and the remaining handlers toggle sound, quit, or open outside links and
 * the Android share sheet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public GameObject MainMenuPanel;
	public GameObject LevelsPanel;
	public GameObject ExitPanel;

	public GameObject LoadingPanel;

	public GameObject SoundButton;
	public Sprite SoundOnSprite;
	public Sprite SoundOffSprite;

	public AudioClip impact;
	AudioSource audioSource;

	  

	/// <summary>
	/// GetChild is called with every index from 1 up to this value, so LevelsPanel needs at least
	/// that many children after index 0.
	/// </summary>
	public int levelsCount;

	void Start ()
	{
		audioSource = GetComponent<AudioSource> ();
		MainMenuPanel.SetActive (true);
		LevelsPanel.SetActive (false);
		ExitPanel.SetActive (false);

		LoadingPanel.SetActive (false);

		if (!PlayerPrefs.HasKey ("Sound"))
		{
			PlayerPrefs.SetInt ("Sound", 1);
		}

		if (!PlayerPrefs.HasKey ("Removeads"))
		{
			PlayerPrefs.SetInt ("Removeads", 0);
		}
		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			AdsManager.Instance.HideBanner ();
			 
			AdsManager.Instance.ShowBannerAtTop ();
		}		
		if (!PlayerPrefs.HasKey ("CurrentMission"))
		{
			PlayerPrefs.SetInt ("CurrentMission", 1);
		}
		if (!PlayerPrefs.HasKey ("Socres"))
		{
			PlayerPrefs.SetInt ("Socres", 0);
		}
		// Levels from 2 upward default to 1; level 1 never gets a key here.
		for (int x = 2; x <= levelsCount; x++)
		{
			if (!PlayerPrefs.HasKey ("Level_" + (x)))
			{
				PlayerPrefs.SetInt ("Level_" + (x), 1);
			} 
		}
		for (int x = 2; x <= levelsCount; x++)
		{
			// A value of 1 shows the button's first child and 2 hides it; both turn the Animator
			// off, so only the button chosen below animates.
			if (PlayerPrefs.GetInt ("Level_" + (x)) == 1)
			{
				LevelsPanel.gameObject.transform.GetChild (x).GetChild (0).gameObject.SetActive (true);
				LevelsPanel.gameObject.transform.GetChild (x).GetComponent<Animator> ().enabled = false;
			}
			if (PlayerPrefs.GetInt ("Level_" + (x)) == 2)
			{
				LevelsPanel.gameObject.transform.GetChild (x).GetChild (0).gameObject.SetActive (false);
				LevelsPanel.gameObject.transform.GetChild (x).GetComponent<Animator> ().enabled = false;
			}
		}




		bool found = false;
		// Scans downward so the highest level whose key is 2 gets the animation, and found stops
		// any lower match. With no such level, as on a fresh install, child 1 animates instead.
		for (int x = levelsCount; 1 <= x; x--)
		{
			if (PlayerPrefs.GetInt ("Level_" + (x)) == 2 && found == false)
			{
				LevelsPanel.gameObject.transform.GetChild (x).GetComponent<Animator> ().enabled = true;
				found = true;
			}
		}
		if (found == false)
		{
			LevelsPanel.gameObject.transform.GetChild (1).GetComponent<Animator> ().enabled = true;
		}


		if (PlayerPrefs.GetInt ("Sound") == 0)
		{
			SoundButton.GetComponent<Image> ().sprite = SoundOffSprite;
			AudioListener.pause = true;
		} else
		{
			SoundButton.GetComponent<Image> ().sprite = SoundOnSprite;
			AudioListener.pause = false;
		}
	}

	void Update ()
	{
		// Escape from the exit or levels panel returns to the main panel; from the main panel it
		// opens the exit panel.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			if (ExitPanel.activeSelf)
			{
				MainMenuPanel.SetActive (true);
				LevelsPanel.SetActive (false);
				ExitPanel.SetActive (false);
			} else if (LevelsPanel.activeSelf)
			{
				MainMenuPanel.SetActive (true);
				LevelsPanel.SetActive (false);
				ExitPanel.SetActive (false);
			} else
			{
				MainMenuPanel.SetActive (false);
				LevelsPanel.SetActive (false);
				ExitPanel.SetActive (true);
				if (PlayerPrefs.GetInt ("Removeads") == 0)
				{
					 
					AdsManager.Instance.S_Applovin_CB_Heyzapp_StartApp ();
					 
				}
			}
		}
	}

	public void Play ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		MainMenuPanel.SetActive (false);
		LevelsPanel.SetActive (true);
		ExitPanel.SetActive (false);

		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			 
			AdsManager.Instance.S_AdmobInst ();
		}
	}

	public void Yes ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Application.Quit ();
	}

	public void No ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		MainMenuPanel.SetActive (true);
		LevelsPanel.SetActive (false);
		ExitPanel.SetActive (false);
	}

	public void Sound ()
	{
		// Toggles between 1 and 0, updating the sprite and AudioListener.pause together;
		// GamePlayManager later reapplies the same stored choice.
		if (PlayerPrefs.GetInt ("Sound") == 1)
		{
			SoundButton.GetComponent<Image> ().sprite = SoundOffSprite;
			AudioListener.pause = true;
			PlayerPrefs.SetInt ("Sound", 0);
		} else
		{
			SoundButton.GetComponent<Image> ().sprite = SoundOnSprite;
			AudioListener.pause = false;
			PlayerPrefs.SetInt ("Sound", 1);
		}
		audioSource.PlayOneShot (impact, 0.7f);
	}

	public void Levels (int level)
	{
		audioSource.PlayOneShot (impact, 0.7f);
		LoadingPanel.SetActive (true);
		   
		Application.LoadLevel (2);
		// Setting CurrentMission after the load call still takes effect, because
		// Application.LoadLevel completes the scene switch only after the current frame.
		PlayerPrefs.SetInt ("CurrentMission", level);

	}

	public void Share ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		string to = "Car vs Train Real Racing Simulator : ";
		string url = "https://play.google.com/store/apps/details?id=com.example.carvstrain.realracing.sim";
		// Builds an ACTION_SEND text/plain intent carrying the subject line and the store link,
		// then starts it from Unity's current activity through the Android Java bridge, so it
		// needs an Android player.
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), to);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), url);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}


	public void More ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void RateUs ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.carvstrain.realracing.sim");

	}

	public void icon1 ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.waterboatfun");
	}

	public void icon2 ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.racinghorse");
	}
}
