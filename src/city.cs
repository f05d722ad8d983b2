/*
 * Sets up one train-and-car mission from two saved preferences and then runs it. Start activates
 * the car body picked by SelectedCar as CAR, places the camera, car, train and GAME_MANAGER by
 * CurrentMission, snaps the camera rig and two marker points to the train and car, and starts the
 * countdown coroutine. Update begins moving the train only after that coroutine sets a nonzero
 * train speed. Each frame, Update also reloads the mission's speed cap and growth factor, sets car
 * mass for two car names, and freezes the car while time is slowed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class city : MonoBehaviour 
{
	public GameObject Car1Body;
	public GameObject Car2Body;
	public GameObject Car3Body;
	public GameObject Car4Body;
	public GameObject Car5Body;
	public GameObject Train;
	public GameObject TrainWP;
	public GameObject TrainMOUNT;
	public GameObject RCC_CANVAS;
	public GameObject RCC_CAMERA;
	public GameObject SMALL_CAMERA;
	public GameObject CANVAS_GAMEMANAGER;
	public GameObject GAME_MANAGER;
	/// <summary>
	/// Assigned in Start from SelectedCar. For a saved value outside 1 to 5 it keeps whatever the
	/// inspector set, and both Start and Update dereference it.
	/// </summary>
	public GameObject CAR;
	public GameObject City1;
	public GameObject City2;
	public Transform CarPoint;
	public Transform TrainPoint;
	public GameObject lerpCam;
	/// <summary>
	/// Zero until Starterr sets it to 3; Update treats zero as not started and neither moves nor
	/// accelerates the train.
	/// </summary>
	float speedoftrain;
	public Text StartCounter;
    /// <summary>
    /// Speed cap and per-frame growth factor, refreshed each frame from the mission number. Both
    /// start at 0, so with no matching mission the train never grows past its starting speed.
    /// </summary>
    float max_Range;
    float speed_multiply;

	void Start()
	{
		// Normal time is needed from the start, because Update releases the car and moves the
		// train only when timeScale is exactly 1.
		Time.timeScale = 1;
		// Kept hidden until Starterr finishes the countdown and turns it back on.
		SMALL_CAMERA.SetActive (false);
		// Each check rereads the preference; only values 1 to 5 activate a body and replace CAR.
		if(PlayerPrefs.GetInt("SelectedCar") == 1)
		{
			Car1Body.SetActive (true);
			CAR = Car1Body.gameObject;
		}
		if(PlayerPrefs.GetInt("SelectedCar") == 2)
		{
			Car2Body.SetActive (true);
			CAR = Car2Body.gameObject;
		}
		if(PlayerPrefs.GetInt("SelectedCar") == 3)
		{
			Car3Body.SetActive (true);
			CAR = Car3Body.gameObject;
		}
		if(PlayerPrefs.GetInt("SelectedCar") == 4)
		{
			Car4Body.SetActive (true);
			CAR = Car4Body.gameObject;
		}
		if(PlayerPrefs.GetInt("SelectedCar") == 5)
		{
			Car5Body.SetActive (true);
			CAR = Car5Body.gameObject;
		}

		// CAR must be set by here, since it is activated now and positioned by the mission blocks
		// below.
		Train.SetActive (true);
		GAME_MANAGER.SetActive (true);
		TrainWP.SetActive (true);
		TrainMOUNT.SetActive (true);
		CANVAS_GAMEMANAGER.SetActive (true);
		RCC_CANVAS.SetActive (true);
		CAR.SetActive (true);
		RCC_CAMERA.SetActive (true);
		City1.SetActive (true);
		City2.SetActive (true);
		// Twenty mission blocks fall into four groups: odd 1 to 9, even 2 to 10, odd 11 to 19 and
		// even 12 to 20. In every block the car starts 3 units ahead of the train on z; in mission
		// 1, for example, the train is at -280 and the car at -277. A mission number with no block
		// leaves all four objects where the scene placed them.
		if(PlayerPrefs.GetInt("CurrentMission") == 1)
		{
			RCC_CAMERA.transform.position = new Vector3 (7f, 10, -280f);	
			CAR.transform.position =new Vector3  (16.6f,1.12f,-277f);
			Train.transform.position = new Vector3 (0f,1.5f,-280f);
			// In every block GAME_MANAGER lands ahead of the train on z, here 240 units (-280 to -40).
			GAME_MANAGER.transform.position = new Vector3(8f,1f,-40f);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 3)
		{
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -66f);	
			CAR.transform.position =new Vector3  (16.6f,1.12f,-63f);
			Train.transform.position = new Vector3 (0f,1.5f,-66f);
			GAME_MANAGER.transform.position = new Vector3(-8f,1f,280f);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 5)
		{
			RCC_CAMERA.transform.position = new Vector3 (-7f, 15, 0f);	
			CAR.transform.position =new Vector3  (-18f,1.12f,10f);
			Train.transform.position = new Vector3 (0f,1.5f,7f);
			GAME_MANAGER.transform.position = new Vector3(8f,1f,352f);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 7)
		{
			RCC_CAMERA.transform.position = new Vector3 (-7f, 15, 272);	
			CAR.transform.position =new Vector3  (-18f,1.12f,275f);
			Train.transform.position = new Vector3 (0f,1.5f,272);
			GAME_MANAGER.transform.position = new Vector3(8f,1f,636);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 9)
		{
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -280);	
			CAR.transform.position =new Vector3  (16.6f,1.12f,-277f);
			Train.transform.position = new Vector3 (0f,1.5f,-280f);
			GAME_MANAGER.transform.position = new Vector3(8f,1f,636);
		}

		// Even missions 2 to 10 put the car on the positive-x side, the camera at the train's z
		// and GAME_MANAGER at x 10.
		if(PlayerPrefs.GetInt("CurrentMission") == 2)
		{
			CAR.transform.position =new Vector3  (15f,1f,-400);
			Train.transform.position = new Vector3 (0f,1.5f,-403f);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -403);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,-90);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 4)
		{
			CAR.transform.position =new Vector3  (15f,1f,-87);
			Train.transform.position = new Vector3 (0f,1.5f,-90);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -90);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,300);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 6)
		{
			CAR.transform.position =new Vector3  (15f,1f,303f);
			Train.transform.position = new Vector3 (0f,1.5f,300);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, 300);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,763);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 8)
		{
			CAR.transform.position =new Vector3  (16f,1f,275f);
			Train.transform.position = new Vector3 (0f,1.5f,272f);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, 272f);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,750);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 10)
		{
			CAR.transform.position =new Vector3  (15f,1f,-400);
			Train.transform.position = new Vector3 (0f,1.5f,-403f);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -403);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,750);
		}

		// Odd missions 11 to 19 lower the train to y 0.5 and start the car on the negative-x side;
		// the camera again sits at the train's z.
		if(PlayerPrefs.GetInt("CurrentMission") == 11)
		{
			CAR.transform.position =new Vector3  (-15f,1f,-400);
			Train.transform.position = new Vector3 (0f,.5f,-403f);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -403);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,-90);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 13)
		{
			CAR.transform.position =new Vector3  (-18f,1f,-87);
			Train.transform.position = new Vector3 (0f,.5f,-90);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -90);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,300);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 15)
		{
			CAR.transform.position =new Vector3  (-19f,1f,303f);
			Train.transform.position = new Vector3 (0f,.5f,300);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, 300);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,763);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 17)
		{
			CAR.transform.position =new Vector3  (-18f,1f,-87);
			Train.transform.position = new Vector3 (0f,.5f,-90);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -90);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,750);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 19)
		{
			CAR.transform.position =new Vector3  (-15f,1f,-400);
			Train.transform.position = new Vector3 (0f,.5f,-403f);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -403);	
			GAME_MANAGER.transform.position = new Vector3(10f,1f,750);
		}

		// Even missions 12 to 20 keep the train at y 1.5 and centre GAME_MANAGER at x 0.
		if(PlayerPrefs.GetInt("CurrentMission") == 12)
		{
			CAR.transform.position =new Vector3  (15f,1f,-400);
			Train.transform.position = new Vector3 (0f,1.5f,-403f);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -403);	
			GAME_MANAGER.transform.position = new Vector3(0f,1f,-35);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 14)
		{
			CAR.transform.position =new Vector3  (18f,1f,-87);
			Train.transform.position = new Vector3 (0f,1.5f,-90);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -90);	
			GAME_MANAGER.transform.position = new Vector3(0f,1f,370);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 16)
		{
			CAR.transform.position =new Vector3  (-18f,1f,133);
			Train.transform.position = new Vector3 (0f,1.5f,130);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, 300);	
			GAME_MANAGER.transform.position = new Vector3(0f,1f,700);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 18)
		{
			CAR.transform.position =new Vector3  (18f,1f,-77);
			Train.transform.position = new Vector3 (0f,1.5f,-80);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -90);	
			GAME_MANAGER.transform.position = new Vector3(0f,1f,700);
		}
		if(PlayerPrefs.GetInt("CurrentMission") == 20)
		{
			CAR.transform.position =new Vector3  (15f,1f,-400);
			Train.transform.position = new Vector3 (0f,1.5f,-403f);
			RCC_CAMERA.transform.position = new Vector3 (7f, 15, -403);	
			GAME_MANAGER.transform.position = new Vector3(0f,1f,700);
		}




		// Runs after the mission blocks so the rig uses the final positions. For mission 1 (train
		// at 0, 1.5, -280; car at 16.6, 1.12, -277), lerpCam goes to (0, 3.5, -260) and CarPoint
		// to (16.6, 2.12, -277).
		lerpCam.transform.position = new Vector3 (Train.transform.position.x,Train.transform.position.y+2,Train.transform.position.z+20);
		CarPoint.position = new Vector3(CAR.transform.position.x,CAR.transform.position.y+1,CAR.transform.position.z);
		TrainPoint.position = new Vector3(Train.transform.position.x,Train.transform.position.y,Train.transform.position.z);

		// The countdown runs alongside Update, and the train speed stays 0 until it ends.
		StartCoroutine (Starterr ());
	}

	void Update()
	{
		// Exactly 1 hands the car back to physics. At 0.9 or below the car is frozen and the
		// camera rig and marker points are re-snapped every frame. Values between 0.9 and 1 change
		// neither.
		if(Time.timeScale == 1)
		{
			CAR.GetComponent<Rigidbody>().isKinematic = false;
		}
		if(Time.timeScale <= 0.9f)
		{
			CAR.GetComponent<Rigidbody>().isKinematic = true;
			lerpCam.transform.position = new Vector3 (Train.transform.position.x,Train.transform.position.y+2,Train.transform.position.z+20);
			CarPoint.position = new Vector3(CAR.transform.position.x,CAR.transform.position.y+1,CAR.transform.position.z);
			TrainPoint.position = new Vector3(Train.transform.position.x,Train.transform.position.y,Train.transform.position.z);
		}

        // Every mission from 1 to 20 has an entry. The values are reread each frame, so a change
        // to CurrentMission mid-run takes effect at once.
        if (PlayerPrefs.GetInt("CurrentMission") == 1)
        {
            max_Range = 22;
            speed_multiply = 1.006f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 2)
        {
            max_Range = 24;
            speed_multiply = 1.007f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 3)
        {
            max_Range = 20;
            speed_multiply = 1.003f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 4)
        {
            max_Range = 36;
            speed_multiply = 1.01f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 5)
        {
            max_Range = 25;
            speed_multiply = 1.01f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 6)
        {
            max_Range = 25;
            speed_multiply = 1.004f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 7)
        {
            max_Range = 28;
            speed_multiply = 1.005f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 8)
        {
            max_Range = 28;
            speed_multiply = 1.005f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 9)
        {
            max_Range = 27;
            speed_multiply = 1.004f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 10)
        {
            max_Range = 34;
            speed_multiply = 1.008f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 11)
        {
            max_Range = 33;
            speed_multiply = 1.009f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 13)
        {
            max_Range = 32;
            speed_multiply = 1.009f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 15)
        {
            max_Range = 27;
            speed_multiply = 1.007f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 17)
        {
            max_Range = 30;
            speed_multiply = 1.007f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 19)
        {
            max_Range = 32;
            speed_multiply = 1.006f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 12)
        {
            max_Range = 23;
            speed_multiply = 1.003f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 14)
        {
            max_Range = 23;
            speed_multiply = 1.003f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 16)
        {
            max_Range = 24;
            speed_multiply = 1.004f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 18)
        {
            max_Range = 22;
            speed_multiply = 1.002f;
        }
        if (PlayerPrefs.GetInt("CurrentMission") == 20)
        {
            max_Range = 25;
            speed_multiply = 1.004f;
        }

       
        // Mass overrides by car object name: Car22 gets 4000 from mission 7, and Car11 gets 3000
        // up to mission 3 and 4000 from mission 4. Any other case leaves mass unchanged.
        if (CAR.gameObject.transform.name == "Car22" && PlayerPrefs.GetInt("CurrentMission") >= 7)
        {
            CAR.GetComponent<Rigidbody>().mass = 4000;
        }
        if (CAR.gameObject.transform.name == "Car11" && PlayerPrefs.GetInt("CurrentMission") >= 4)
        {
            CAR.GetComponent<Rigidbody>().mass = 4000;
        }
        if (CAR.gameObject.transform.name == "Car11" && PlayerPrefs.GetInt("CurrentMission") <=3)
        {
            CAR.GetComponent<Rigidbody>().mass = 3000;
        }

		// Translate moves in the train's local frame, so the train advances along its own y axis
		// by speedoftrain units per second of scaled time.
		if(speedoftrain != 0 && Time.timeScale == 1)
		{
			Train.transform.Translate (0,speedoftrain*Time.deltaTime,0);
		}
        // Growth happens once per frame and is checked before multiplying, so the speed can end up
        // to one factor above the cap. For mission 1, 3 × 1.006^n passes 22 after about 334 frames
        // and stops just under 22 × 1.006 ≈ 22.13.
        if (speedoftrain < max_Range && speedoftrain != 0 && Time.timeScale == 1)
        {
            speedoftrain = speedoftrain * speed_multiply;
        }


    }

	/// <summary>
	/// Countdown over 9 s of scaled time. It hides the driving UI, shows 2, 1, 0 and GO with blank
	/// gaps, and removes the start-screen objects found by tag. It then restores the driving UI,
	/// shows the small camera and gives the train its starting speed.
	/// </summary>
	IEnumerator Starterr()
	{
		RCC_CANVAS.SetActive (false);
		yield return new WaitForSeconds (2f);
		StartCounter.text = string.Empty;
		yield return new WaitForSeconds (1f);
		StartCounter.text = "2";
		yield return new WaitForSeconds (2f);
		StartCounter.text = string.Empty;
		yield return new WaitForSeconds (1f);
		StartCounter.text = "1";
		yield return new WaitForSeconds (2f);
		StartCounter.text = "0";
		yield return new WaitForSeconds (1f);
		StartCounter.text = "GO";
		// Each FindWithTag call finds one active object with that tag, so only that one object is
		// destroyed.
		Destroy (GameObject.FindWithTag ("TempCam"));
		Destroy (GameObject.FindWithTag ("StartBg"));
		Destroy (GameObject.FindWithTag ("StartCounter"));
		RCC_CANVAS.SetActive (true);
		SMALL_CAMERA.SetActive (true);
		// Update waits for a nonzero speed before it starts moving and accelerating the train.
		speedoftrain = 3;
	}
}
