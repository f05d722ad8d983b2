// The start: it does the engine's part for the game's scripts. It builds each scene's objects in code,
// as a scene file would hold them (no art), loads scene 0, runs frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Maps each button object to the action a click runs. Entries from earlier scenes remain, but
	/// their objects are no longer in SceneManager.objects, so a click never reaches them.
	/// </summary>
	static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action> ();
	/// <summary>
	/// Holds the bodies that have already entered the finish trigger. Each gameplay build makes new
	/// car and train objects, so each of them can arrive once.
	/// </summary>
	static readonly HashSet<GameObject> arrived = new HashSet<GameObject> ();
	/// <summary>
	/// Holds the race script of the last gameplay scene built. After a scene change it points at a
	/// destroyed object, which activeInHierarchy reports as inactive.
	/// </summary>
	static city race;

	static void Main ()
	{
		Start ("playerprefs.txt");
		string line;
		// Stops at the end of input, or once Application.Quit has set quitting, for example after
		// the exit panel's Yes.
		while (!Application.quitting && (line = Console.ReadLine ()) != null)
		{
			Command (line);
		}
	}

	/// <summary>
	/// Loads scene 0 with the PlayerPrefs kept in prefsFile (null keeps them in memory).
	/// </summary>
	public static void Start (string prefsFile)
	{
		PlayerPrefs.Load (prefsFile);
		SceneManager.scenes = new List<(string name, Action build)> { ("SPLASH", Splash), ("MAINMENU", Menu), ("CARSELECTION", Cars),
			("GAMEPLAY_JUNGLE", Gameplay), ("GAMEPLAY_CITY", Gameplay), ("GAMEPLAY_ROCK", Gameplay), ("GAMEPLAY_SNOW", Gameplay) };
		SceneManager.LoadScene (0);
		Print ();
	}

	public static void Command (string line)
	{
		// Only the first word is split off, so a button name with spaces, such as Level 3, stays
		// whole in the argument. An unknown command just reprints the summary.
		string[] words = line.Trim ().Split (' ', 2);
		string argument = words.Length > 1 ? words [1] : "";
		switch (words [0])
		{
		case "click":
			// Only a pressable button with exactly this name is clicked. For a hidden, locked or
			// unknown name nothing is invoked, but the frames still run.
			GameObject button = SceneManager.objects.FirstOrDefault (o => o.name == argument && Pressable (o));
			if (button != null)
			{
				// BuyOffBtn is registered with a null action, so clicking it does nothing.
				buttons [button]?.Invoke ();
			}
			// Two frames let the scripts react and let a scene requested by the click load at the
			// end of a frame.
			Run (2);
			break;
		case "key":
			// Any argument presses Escape, the only key the stub has. The press lasts for one
			// frame.
			Input.Press (KeyCode.Escape);
			Run (2);
			break;
		case "wait":
			// Converts seconds to frames at 60 per second, rounded: wait 2.9 runs 174 frames and
			// wait 0.1 runs 6.
			Run ((int)Math.Round (float.Parse (argument, CultureInfo.InvariantCulture) * 60));
			break;
		case "drive":
			// Moves the car along z only during a live race and while its Rigidbody is not
			// kinematic. The arrival check happens in the frames that follow.
			if (race != null && race.gameObject.activeInHierarchy && !race.CAR.GetComponent<Rigidbody> ().isKinematic)
			{
				race.CAR.transform.position = race.CAR.transform.position + new Vector3 (0, 0, float.Parse (argument, CultureInfo.InvariantCulture));
			}
			Run (2);
			break;
		case "prefs":
			Console.WriteLine (string.Join (Environment.NewLine, PlayerPrefs.Lines ()));
			break;
		}
		Print ();
	}

	/// <summary>
	/// Runs frames; after each, the car or the train that reaches the finish's z enters its trigger, once.
	/// </summary>
	static void Run (int frames)
	{
		for (int frame = 0; frame < frames; frame++)
		{
			SceneManager.Frame ();
			if (race == null || !race.gameObject.activeInHierarchy)
			{
				continue;
			}
			Collider finish = race.GAME_MANAGER.GetComponent<Collider> ();
			foreach (GameObject body in new [] { race.CAR, race.Train })
			{
				// A body arrives once its z reaches the finish object's z. HashSet.Add returns
				// false for a body seen before, so a body parked past the line does not fire the
				// trigger again.
				if (body.transform.position.z >= finish.transform.position.z && arrived.Add (body))
				{
					finish.Touch (body.GetComponent<Collider> ());
				}
			}
		}
	}

	static bool Pressable (GameObject o)
	{
		// A button counts as pressable only while it is active in the hierarchy and its first
		// child, such as a level's Lock, is inactive.
		return buttons.ContainsKey (o) && o.activeInHierarchy && (o.transform.childCount == 0 || !o.transform.GetChild (0).gameObject.activeSelf);
	}

	static void Print ()
	{
		// Application.loadedLevel is an index into the scenes list, so the printed name follows
		// the build order.
		Console.WriteLine ("scene: " + SceneManager.scenes [Application.loadedLevel].name);
		Console.WriteLine ("buttons: " + string.Join (", ", SceneManager.objects.Where (Pressable).Select (o => o.name)));
		// Prints each active object's non-blank Text, in creation order.
		foreach (Text text in SceneManager.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Text> ()))
		{
			if (text != null && text.text.Trim () != "")
			{
				Console.WriteLine ("text: " + text.text);
			}
		}
	}

	/// <summary>
	/// The new object adds itself to the current scene's object list. An inactive one gets no
	/// script calls and is never pressable.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject (name);
		if (parent != null)
		{
			o.transform.parent = parent.transform;
		}
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Buttons on a panel, each named after the method it calls.
	/// </summary>
	static void Buttons (GameObject panel, params Action[] presses)
	{
		foreach (Action press in presses)
		{
			// Each button takes its method's name, so menu.Play becomes Play, which is the name
			// the click command uses.
			Button (panel, press.Method.Name, press);
		}
	}

	static GameObject Button (GameObject panel, string name, Action press)
	{
		GameObject o = Make (name, panel);
		buttons [o] = press;
		return o;
	}

	/// <summary>
	/// Gives each public object or component field that the scene left empty an object named after it.
	/// </summary>
	static void Fill (Component script)
	{
		// Fields set before the call keep their values, so the builders assign special objects
		// first. A Transform field gets the new object's own transform. Any other component type
		// is added to a new object named after the field.
		foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
		{
			Type type = field.FieldType;
			if (field.GetValue (script) == null && (type == typeof (GameObject) || type.IsSubclassOf (typeof (Component))))
			{
				GameObject o = Make (field.Name);
				field.SetValue (script, type == typeof (GameObject) ? o : type == typeof (Transform) ? o.transform : o.AddComponent (type));
			}
		}
	}

	static void Splash ()
	{
		Make ("Loading").AddComponent<loadingscript> ();
	}

	static void Menu ()
	{
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		menu.gameObject.AddComponent<AudioSource> ();
		// Creates buttons Level 1 to Level 20 under LevelsPanel, after its title, so child n of
		// the panel is level n.
		menu.levelsCount = 20;
		menu.SoundOnSprite = new Sprite { name = "SoundOn" };
		menu.SoundOffSprite = new Sprite { name = "SoundOff" };
		menu.MainMenuPanel = Make ("MainMenuPanel");
		menu.SoundButton = Button (menu.MainMenuPanel, "SoundButton", menu.Sound);
		menu.SoundButton.AddComponent<Image> ();
		Fill (menu);
		Buttons (menu.MainMenuPanel, menu.Play, menu.Share, menu.More, menu.RateUs, menu.icon1, menu.icon2);
		Buttons (menu.ExitPanel, menu.Yes, menu.No);
		Make ("LevelsTitle", menu.LevelsPanel);
		for (int n = 1; n <= menu.levelsCount; n++)
		{
			// Copies the loop value on each pass so that each lambda calls Levels with its own
			// number rather than the loop's last value.
			int level = n;
			GameObject levelButton = Button (menu.LevelsPanel, "Level " + n, () => menu.Levels (level));
			levelButton.AddComponent<Animator> ().enabled = false;
			Make ("Lock", levelButton, false);
		}
	}

	static void Cars ()
	{
		CarSel cars = Make ("CarSel").AddComponent<CarSel> ();
		cars.gameObject.AddComponent<AudioSource> ();
		GameObject panel = Make ("canvass");
		cars.canvass = panel.AddComponent<Canvas> ();
		cars.PlayBtn = Button (panel, "PlayBtn", cars.Play);
		cars.BuyOnBtn = Button (panel, "BuyOnBtn", cars.BUYOn);
		cars.BuyOffBtn = Button (panel, "BuyOffBtn", null);
		cars.VideoCarBtn = Button (panel, "VideoCarBtn", cars.VideoCar);
		Buttons (panel, cars.prev, cars.next, cars.Home);
		// Runs after the four buttons are set, so Fill keeps them.
		Fill (cars);
	}

	static void Gameplay ()
	{
		race = Make ("city").AddComponent<city> ();
		GamePlayManager game = Make ("GAME_MANAGER").AddComponent<GamePlayManager> ();
		game.gameObject.AddComponent<MeshRenderer> ();
		game.gameObject.AddComponent<AudioSource> ();
		// Makes the finish trigger that Run touches when the car or train reaches its z.
		game.gameObject.AddComponent<Collider> ().isTrigger = true;
		game.transform.position = new Vector3 (0, 0, 1000);
		race.GAME_MANAGER = game.gameObject;
		for (int n = 1; n <= 5; n++)
		{
			// Creates inactive cars Car11 to Car55, tagged Player, and sets each into the matching
			// Car1Body to Car5Body field of city by reflection.
			GameObject body = Make ("Car" + n + n, null, false);
			body.tag = "Player";
			body.AddComponent<Rigidbody> ();
			body.AddComponent<Collider> ();
			typeof (city).GetField ("Car" + n + "Body").SetValue (race, body);
		}
		race.CAR = race.Car1Body;
		race.Train = Make ("Train");
		race.Train.tag = "TrainEngine";
		race.Train.transform.rotation = Quaternion.Euler (90, 0, 0);
		race.Train.AddComponent<Collider> ();
		Fill (race);
		Fill (game);
		game.TempLastCamCar.SetActive (false);
		Buttons (game.GAMEPLAY_Panel, game.GamePaused);
		Buttons (game.PAUSED_Panel, game.GameResumed, game.Restart, game.MainMenu);
		Buttons (game.MISSIONCOMPLETE_Panel, game.NEXT, game.Restart, game.MainMenu, game.RateUs);
		Buttons (game.GAMEOVER_Panel, game.Restart, game.MainMenu, game.RateUs);
		// Creates objects that the scripts find with FindWithTag, which returns only active
		// objects.
		foreach (string tag in new [] { "TempCam", "StartBg", "StartCounter" })
		{
			Make (tag).tag = tag;
		}
		// CarPoint, TrainPoint, lerpCam and RCC_CAMERA come from Fill (race), so these lines must
		// follow it.
		List<Transform> targets = new List<Transform> { race.lerpCam.transform, race.CarPoint, race.TrainPoint };
		lerp_cam_main intro = Make ("IntroCam").AddComponent<lerp_cam_main> ();
		intro.target = targets;
		intro.initialPos = intro.transform;
		intro.lerpCam = intro.gameObject;
		intro.ActualCam = race.RCC_CAMERA;
		lerp_cam_last last = game.TempLastCamCar.AddComponent<lerp_cam_last> ();
		last.target = targets;
		last.initialPos = last.transform;
		last.lerpCam = last.gameObject;
		last.RCC_CAM = race.RCC_CAMERA;
		GameObject tracks = Make ("Tracks");
		for (int n = 0; n < 4; n++)
		{
			Make ("Track", tracks).transform.position = new Vector3 (0, 0, -400 + n);
		}
		// Added after its four Track children exist, so its Start can see them.
		tracks.AddComponent<TracksGenerator> ();
	}
}
