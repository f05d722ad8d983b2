/*
 * Runs a five-car selection screen whose state lives in PlayerPrefs. Start seeds missing keys.
 * Update re-reads SelectedCar, the per-car ownership keys and the Socres balance every frame, then
 * shows the matching models, buttons and price text. The button handlers only write PlayerPrefs,
 * so their effect appears on the next Update. prev and next cycle the selection, BUYOn deducts a
 * price and marks a car bought, and Play loads a gameplay scene chosen from CurrentMission while
 * FixedUpdate animates two scene objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarSel : MonoBehaviour
{
	// Menu things

	public GameObject Train;
	/// <summary>
	/// ROT spins about its Y axis and Train, declared above, slides along its local Y axis; both
	/// are stepped in FixedUpdate.
	/// </summary>
	public GameObject ROT;

	public GameObject LoadingPanel;

	/// <summary>
	/// car1 to car5 and carshow1 to carshow5 are paired by index; for a selected value of 1 to 5,
	/// Update activates that pair and deactivates the other eight objects.
	/// </summary>
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject carshow1;
	public GameObject carshow2;
	public GameObject carshow3;
	public GameObject carshow4;
	public GameObject carshow5;

	/// <summary>
	/// For a selected car whose key holds 1 or 2, Update shows one of these three: PlayBtn when
	/// owned (car 1 always), BuyOnBtn when not owned and Socres covers the price, BuyOffBtn when
	/// not owned and the balance falls short.
	/// </summary>
	public GameObject PlayBtn;
	public GameObject BuyOnBtn;
	public GameObject BuyOffBtn;
	public GameObject VideoCarBtn;

	public Text PriceTxt;
	public Text Scoretxt;

	public AudioClip impact;
	AudioSource audioSource;

	/// <summary>
	/// Mirror of the SelectedCar key, overwritten from it at the start of every Update; prev, next
	/// and BUYOn read it.
	/// </summary>
	private int selected = 1;
	// Menu things

	 

	public Canvas canvass;
	 

	void Start ()
	{
		audioSource = GetComponent<AudioSource> ();
		selected = 1;
		LoadingPanel.SetActive (false);	
		 
		canvass.GetComponent<Canvas> ().planeDistance = 1f;
		// Missing keys get defaults here: balance 0, the video-car button shown (1), cars 2 to 5
		// not bought (1), and car 1 selected.
		if (!PlayerPrefs.HasKey ("Socres"))
		{
			PlayerPrefs.SetInt ("Socres", 0);
		}
		if (!PlayerPrefs.HasKey ("VideoCarBtn"))
		{
			PlayerPrefs.SetInt ("VideoCarBtn", 1);
		}
		if (!PlayerPrefs.HasKey ("car2"))
		{
			PlayerPrefs.SetInt ("car2", 1);
		}
		if (!PlayerPrefs.HasKey ("car3"))
		{
			PlayerPrefs.SetInt ("car3", 1);
		}
		if (!PlayerPrefs.HasKey ("car4"))
		{
			PlayerPrefs.SetInt ("car4", 1);
		}
		if (!PlayerPrefs.HasKey ("car5"))
		{
			PlayerPrefs.SetInt ("car5", 1);
		}
		if (!PlayerPrefs.HasKey ("SelectedCar"))
		{
			PlayerPrefs.SetInt ("SelectedCar", 1);
		}
		// A VideoCarBtn value of 1 shows the button, but any nonzero Removeads hides it, so the
		// Removeads check has to run after this one.
		if (PlayerPrefs.GetInt ("VideoCarBtn") == 1)
		{
			VideoCarBtn.SetActive (true);
		} else
		{
			VideoCarBtn.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Removeads") != 0)
		{
			VideoCarBtn.SetActive (false);
		}
	}

	void FixedUpdate ()
	{
		// These steps are per physics step, so speed follows the fixed timestep, not the frame
		// rate; at the default 0.02 s step, ROT turns 25 degrees per second and Train moves 1 unit
		// per second.
		ROT.transform.Rotate (0f, 0.5f, 0f);
		Train.transform.Translate (0f, 0.02f, 0f);
	}

	void Update ()
	{
		// Reading SelectedCar every frame keeps the screen matched to the stored choice, whichever
		// method changed it.
		selected = PlayerPrefs.GetInt ("SelectedCar");
		if (PlayerPrefs.GetInt ("VideoCarBtn") == 1)
		{
			VideoCarBtn.SetActive (true);
		} else
		{
			VideoCarBtn.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Removeads") != 0)
		{
			VideoCarBtn.SetActive (false);
		}
		Scoretxt.text = "Current Assets : $" + PlayerPrefs.GetInt ("Socres");

		// Car 1 has no ownership key and is always playable.
		if (selected == 1)
		{
			car1.SetActive (true);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			carshow1.SetActive (true);
			carshow2.SetActive (false);
			carshow3.SetActive (false);
			carshow4.SetActive (false);
			carshow5.SetActive (false);
			PlayBtn.SetActive (true);
			BuyOnBtn.SetActive (false);
			BuyOffBtn.SetActive (false);
			PriceTxt.text = "UnLocked";

		}


		if (selected == 2)
		{
			carshow1.SetActive (false);
			carshow2.SetActive (true);
			carshow3.SetActive (false);
			carshow4.SetActive (false);
			carshow5.SetActive (false);
			car1.SetActive (false);
			car2.SetActive (true);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			// Ownership key: 1 means not bought, 2 means bought (set by BUYOn). Example: car2 at 1
			// with Socres 1500 shows BuyOnBtn and "PRICE - $1000"; with 800 it shows BuyOffBtn
			// instead.
			if (PlayerPrefs.GetInt ("car2") == 1 && PlayerPrefs.GetInt ("Socres") >= 1000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (true);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "PRICE - $1000";

			}
			if (PlayerPrefs.GetInt ("car2") == 1 && PlayerPrefs.GetInt ("Socres") < 1000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (true);
				PriceTxt.text = "PRICE - $1000";

			} else if (PlayerPrefs.GetInt ("car2") == 2)
			{
				PlayBtn.SetActive (true);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "UnLocked";

			}
		}		
		if (selected == 3)
		{
			carshow1.SetActive (false);
			carshow2.SetActive (false);
			carshow3.SetActive (true);
			carshow4.SetActive (false);
			carshow5.SetActive (false);
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (true);
			car4.SetActive (false);
			car5.SetActive (false);
			// The same pattern as car 2 with a 3000 price; the three tests are mutually exclusive,
			// so at most one of them sets the buttons.
			if (PlayerPrefs.GetInt ("car3") == 1 && PlayerPrefs.GetInt ("Socres") >= 3000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (true);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "PRICE - $3000";

			}
			if (PlayerPrefs.GetInt ("car3") == 1 && PlayerPrefs.GetInt ("Socres") < 3000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (true);
				PriceTxt.text = "PRICE - $3000";

			}
			if (PlayerPrefs.GetInt ("car3") == 2)
			{
				PlayBtn.SetActive (true);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "UnLocked";

			}
		}		
		if (selected == 4)
		{
			carshow1.SetActive (false);
			carshow2.SetActive (false);
			carshow3.SetActive (false);
			carshow4.SetActive (true);
			carshow5.SetActive (false);
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (true);
			car5.SetActive (false);
			// Prices rise 1000, 3000, 6000 and 8000 for cars 2 to 5, and BUYOn deducts the same
			// amounts, so the two places must change together.
			if (PlayerPrefs.GetInt ("car4") == 1 && PlayerPrefs.GetInt ("Socres") >= 6000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (true);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "PRICE - $6000";

			}
			if (PlayerPrefs.GetInt ("car4") == 1 && PlayerPrefs.GetInt ("Socres") < 6000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (true);
				PriceTxt.text = "PRICE - $6000";

			}
			if (PlayerPrefs.GetInt ("car4") == 2)
			{
				PlayBtn.SetActive (true);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "UnLocked";

			}
		}		
		if (selected == 5)
		{
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (true);
			carshow1.SetActive (false);
			carshow2.SetActive (false);
			carshow3.SetActive (false);
			carshow4.SetActive (false);
			carshow5.SetActive (true);
			if (PlayerPrefs.GetInt ("car5") == 1 && PlayerPrefs.GetInt ("Socres") >= 8000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (true);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "PRICE - $8000";

			} else if (PlayerPrefs.GetInt ("car5") == 1 && PlayerPrefs.GetInt ("Socres") < 8000)
			{
				PlayBtn.SetActive (false);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (true);
				PriceTxt.text = "PRICE - $8000";

			} else if (PlayerPrefs.GetInt ("car5") == 2)
			{
				PlayBtn.SetActive (true);
				BuyOnBtn.SetActive (false);
				BuyOffBtn.SetActive (false);
				PriceTxt.text = "UnLocked";

			}
		}

	}

	public void Play ()
	{
		   
		canvass.GetComponent<Canvas> ().planeDistance = 1f;

		LoadingPanel.SetActive (true);
		// Mission to scene: odd 1 to 9 load jungle, even 2 to 10 load city, odd 11 to 19 load
		// rock, and even 12 to 20 load snow. For example, mission 14 loads GAMEPLAY_SNOW. A
		// mission outside 1 to 20 matches no branch and loads nothing.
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

	public void Home ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		// Loads build index 1 by number, not by scene name.
		Application.LoadLevel (1);
	}

	public void prev ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		// Wraps at both ends: prev from 1 goes to 5 and next from 5 goes to 1, so selected stays
		// within 1 to 5.
		if (selected == 1)
		{
			selected = 5;
		} else
		{
			selected--;
		}
		PlayerPrefs.SetInt ("SelectedCar", selected);
	}

	public void next ()
	{
		audioSource.PlayOneShot (impact, 0.7f);
		if (selected == 5)
		{
			selected = 1;
		} else
		{
			selected++;
		}
		PlayerPrefs.SetInt ("SelectedCar", selected);
	}

	/// <summary>
	/// Deducts the price Update displays for the selected car and sets its key to 2. The balance
	/// check lives in Update, which activates BuyOnBtn only when Socres covers the price. With car
	/// 1 selected, nothing changes except the click sound.
	/// </summary>
	public void BUYOn ()
	{
		if (selected == 2)
		{			
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") - 1000);
			PlayerPrefs.SetInt ("car2", 2);
		}
		if (selected == 3)
		{			
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") - 3000);
			PlayerPrefs.SetInt ("car3", 2);
		}
		if (selected == 4)
		{			
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") - 6000);
			PlayerPrefs.SetInt ("car4", 2);
		}
		if (selected == 5)
		{			
			PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") - 8000);
			PlayerPrefs.SetInt ("car5", 2);
		}
		audioSource.PlayOneShot (impact, 0.7f);
	}

	public void VideoCar ()
	{
		// Runs only with Removeads at 0; the 1000 bonus is added only if VideoCarBtn already reads
		// 2 right after Rewardedvideo returns.
		if (PlayerPrefs.GetInt ("Removeads") == 0)
		{
			 
			AdsManager.Instance.Rewardedvideo ();
			if (PlayerPrefs.GetInt ("VideoCarBtn") == 2)
			{
				PlayerPrefs.SetInt ("Socres", PlayerPrefs.GetInt ("Socres") + 1000);
			}
		}
	}
}
