/*
 * Checks races from the car screen to the finish through the host's commands. The host moves the
 * car along z with drive, and gives a car or train that reaches the finish object's z one trigger
 * entry. The tests check start positions, the countdown, the train's speed, the car's mass,
 * rewards and unlocks, the result panels, pausing, and the intro and end cameras. Race, from the
 * shared base class, takes a mission and a command and returns the printed output.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : Scenes
{
	[Fact]
	public void AMissionStartsWithTheChosenCarItsPositionsAndTheCountdown ()
	{
		PlayerPrefs.SetInt ("SelectedCar", 2);
		PlayerPrefs.SetInt ("car2", 2);
		Open (1);
		// The countdown text goes 2, 1, 0, GO over the following waits. Driving controls appear
		// only at GO.
		Assert.Contains ("text: 2", Run ("click PlayBtn", "wait 3"));
		Assert.True (Find ("Car22").activeSelf);
		Assert.False (Find ("Car11").activeSelf);
		// The car starts at z -277 and the train 3 units behind it at -280. The finish object is
		// placed at z -40.
		Assert.Equal (-277f, Find ("Car22").transform.position.z);
		Assert.Equal (-280f, Find ("Train").transform.position.z);
		Assert.Equal (-40f, Find ("GAME_MANAGER").transform.position.z);
		Assert.False (Find ("RCC_CANVAS").activeSelf);
		Assert.Contains ("text: 1", Run ("wait 3"));
		Assert.Contains ("text: 0", Run ("wait 2"));
		Assert.Contains ("text: GO", Run ("wait 1"));
		Assert.True (Find ("RCC_CANVAS").activeSelf && Find ("SMALL_CAMERA").activeSelf);
		Assert.Null (GameObject.FindWithTag ("TempCam"));
		Run ("wait 1");
		Assert.True (Find ("Train").transform.position.z > -280f);
	}

	[Fact]
	public void TheTrainSpeedsUpToTheMissionsTopSpeed ()
	{
		Race (1, "wait 7");
		float z = Find ("Train").transform.position.z;
		Run ("wait 1");
		// After 7 s the train is at top speed, and over the next 60 frames it covers 21.9 to 22.2
		// units.
		Assert.InRange (Find ("Train").transform.position.z - z, 21.9f, 22.2f);
	}

	[Theory]
	[InlineData (1, 3, 3000f)]
	[InlineData (1, 4, 4000f)]
	[InlineData (2, 7, 4000f)]
	[InlineData (2, 6, 1f)]
	public void TheCarsMassFollowsTheCarAndTheMission (int car, int mission, float mass)
	{
		PlayerPrefs.SetInt ("SelectedCar", car);
		PlayerPrefs.SetInt ("car" + car, 2);
		Open (mission);
		Run ("click PlayBtn");
		Assert.Equal (mass, Find ("Car" + car + car).GetComponent<Rigidbody> ().mass);
	}

	[Fact]
	public void AWinRewardsUnlocksTheNextLevelAndFliesTheEndCamera ()
	{
		// Drive 300 moves the car from -277 to 23, past the finish at -40. The next frames give
		// the win, worth 200, 300 or 400 from a balance of 0.
		string output = Race (1, "drive 300");
		Assert.Contains (Pref ("Socres"), new [] { 200, 300, 400 });
		Assert.Equal (2, Pref ("Level_2"));
		Assert.True (Find ("MISSIONCOMPLETE_Panel").activeSelf);
		Assert.Contains ("ad: interstitial S_Unity_Heyzapp_Startapp", output);
		// After 3.3 s the end camera has replaced RCC_CAMERA and sits over CarPoint's x.
		Run ("wait 3.3");
		Assert.False (Find ("RCC_CAMERA").activeSelf);
		Assert.True (Find ("TempLastCamCar").activeSelf);
		Assert.Equal (Find ("CarPoint").transform.position.x, Find ("TempLastCamCar").transform.position.x, 0.01);
	}

	[Theory]
	[InlineData (3, 200)]
	[InlineData (4, 400)]
	[InlineData (10, 700)]
	[InlineData (11, 700)]
	public void TheRewardFollowsTheMissionsBandAndUnlocksTheNextLevel (int mission, int lowest)
	{
		// Drive 1200 passes the finish from the start on any mission. The lowest reward rises with
		// the mission, and each reward can be the lowest plus 0, 100 or 200.
		Race (mission, "drive 1200");
		Assert.Contains (Pref ("Socres"), new [] { lowest, lowest + 100, lowest + 200 });
		Assert.Equal (2, Pref ("Level_" + (mission + 1)));
	}

	[Fact]
	public void TheLastMissionUnlocksNothingAndNextReplaysIt ()
	{
		Race (20, "drive 1200");
		Assert.False (PlayerPrefs.HasKey ("Level_21"));
		Run ("click NEXT");
		Assert.Equal ("GAMEPLAY_SNOW", Scene);
		Assert.Equal (20, Pref ("CurrentMission"));
	}

	[Fact]
	public void ALossShowsGameOverKeepsTheBalanceAndFreezesTheCar ()
	{
		PlayerPrefs.SetInt ("Socres", 500);
		// With no driving, the train reaches the finish first within 20 s and the race is lost.
		string output = Race (1, "wait 20");
		Assert.True (Find ("GAMEOVER_Panel").activeSelf);
		Assert.Equal (500, Pref ("Socres"));
		Assert.Contains ("ad: banner shown at top", output);
		Assert.Contains ("ad: interstitial S_Heyzapp_CB_StartApp", output);
		// A lost race leaves the car's Rigidbody kinematic, so the host's drive command leaves it
		// at -277.
		Run ("drive 300");
		Assert.Equal (-277f, Find ("Car11").transform.position.z);
		// Even a direct trigger entry by the car after the loss must not count as a win.
		Find ("GAME_MANAGER").GetComponent<Collider> ().Touch (Find ("Car11").GetComponent<Collider> ());
		Assert.False (Find ("MISSIONCOMPLETE_Panel").activeSelf);
		Assert.Equal (500, Pref ("Socres"));
		Assert.Equal (1, Pref ("Level_2"));
	}

	[Fact]
	public void ALossShowsNoAdsWhenAdsAreRemoved ()
	{
		PlayerPrefs.SetInt ("Removeads", 1);
		Assert.DoesNotContain ("ad:", Race (1, "wait 20"));
		Assert.True (Find ("GAMEOVER_Panel").activeSelf);
	}

	[Fact]
	public void PauseStopsTheRaceAndResumeGoesOn ()
	{
		Race (1, "click GamePaused");
		// A timeScale of 0 gives a deltaTime of 0, so the train does not move during the wait.
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Find ("PAUSED_Panel").activeSelf);
		float z = Find ("Train").transform.position.z;
		Run ("wait 2");
		Assert.Equal (z, Find ("Train").transform.position.z);
		Run ("click GameResumed", "wait 1");
		Assert.True (Find ("GAMEPLAY_Panel").activeSelf);
		Assert.True (Find ("Train").transform.position.z > z);
	}

	[Fact]
	public void AfterAMissionRateUsRestartNextAndMainMenuWork ()
	{
		Race (1, "drive 300");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.carvstrain.realracing.sim", Run ("click RateUs"));
		Run ("click Restart");
		Assert.False (Find ("MISSIONCOMPLETE_Panel").activeSelf);
		Assert.Equal (-277f, Find ("Car11").transform.position.z);
		Run ("wait 10", "drive 300", "click NEXT");
		Assert.Equal ("GAMEPLAY_CITY", Scene);
		Assert.Equal (2, Pref ("CurrentMission"));
		// Leaving a race through MainMenu goes through the splash scene, which reaches the menu
		// after 3 s.
		Run ("click GamePaused", "click MainMenu");
		Assert.Equal ("SPLASH", Scene);
		Run ("wait 3");
		Assert.Equal ("MAINMENU", Scene);
	}

	[Fact]
	public void TheIntroCameraFliesToItsTargetsThenHandsOverToTheDrivingCamera ()
	{
		Open (1);
		Run ("click PlayBtn");
		GameObject intro = Find ("IntroCam");
		Assert.False (Find ("RCC_CAMERA").activeSelf);
		// The intro camera reaches CarPoint at about 2.95 s and TrainPoint 3 s later. About 3.25 s
		// after that it turns off and RCC_CAMERA takes over.
		Run ("wait 2.95");
		Assert.Equal (Find ("CarPoint").transform.position.x, intro.transform.position.x, 0.01);
		Run ("wait 3");
		Assert.Equal (Find ("TrainPoint").transform.position.z, intro.transform.position.z, 0.01);
		Run ("wait 3.25");
		Assert.False (intro.activeSelf);
		Assert.True (Find ("RCC_CAMERA").activeSelf);
	}

	[Fact]
	public void TrackPiecesAreLaid38Point395Apart ()
	{
		Open (1);
		Run ("click PlayBtn");
		Transform tracks = Find ("Tracks").transform;
		for (int i = 0; i < tracks.childCount; i++)
		{
			// The host lays the pieces at z -400 to -397, 1 apart. TracksGenerator must leave
			// piece i at -400 + 38.395 × i.
			Assert.Equal (-400 + 38.395 * i, tracks.GetChild (i).position.z, 0.01);
		}
	}
}
