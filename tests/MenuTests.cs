/*
 * Checks the splash screen and the main menu through the host's typed commands. It covers the
 * defaults the menu stores, the lock and animation state of the level buttons, and the sound
 * toggle. It also follows the back key between panels and the exit prompt, and checks the printed
 * lines that the ad, Android-intent and URL stubs produce.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scenes
{
	[Fact]
	public void TheSplashLoadsTheMainMenuAfterThreeSeconds ()
	{
		// At 60 frames per second, 2.9 s is 174 frames and the screen is still the splash. The
		// next 6 frames reach 180 frames, or 3 s, and the menu loads.
		Run ("wait 2.9");
		Assert.Equal ("SPLASH", Scene);
		Run ("wait 0.1");
		Assert.Equal ("MAINMENU", Scene);
	}

	[Fact]
	public void TheMainMenuSeedsDefaultsLocksLevelsAndShowsTheBanner ()
	{
		string output = Run ("wait 3");
		Assert.Equal (new [] { 1, 0, 1, 0 }, new [] { "Sound", "Removeads", "CurrentMission", "Socres" }.Select (Pref));
		// Levels 2 to 20 start locked, with the value 1.
		Assert.All (Enumerable.Range (2, 19), n => Assert.Equal (1, Pref ("Level_" + n)));
		Transform levels = Find ("LevelsPanel").transform;
		// Child 0 of LevelsPanel is LevelsTitle, so child n is the button for level n, and that
		// button's child 0 is its Lock.
		Assert.False (levels.GetChild (1).GetChild (0).gameObject.activeSelf);
		Assert.True (levels.GetChild (20).GetChild (0).gameObject.activeSelf);
		Assert.True (levels.GetChild (1).GetComponent<Animator> ().enabled);
		Assert.Equal ("SoundOn", Find ("SoundButton").GetComponent<Image> ().sprite.name);
		Assert.Contains ("ad: banner shown at top", output);
	}

	[Fact]
	public void TheMainMenuKeepsUnlocksAndAnimatesOnlyTheHighestUnlockedLevel ()
	{
		PlayerPrefs.SetInt ("Level_2", 2);
		PlayerPrefs.SetInt ("Level_3", 2);
		Run ("wait 3");
		Transform levels = Find ("LevelsPanel").transform;
		Assert.Equal (2, Pref ("Level_3"));
		Assert.False (levels.GetChild (3).GetChild (0).gameObject.activeSelf);
		// With levels 2 and 3 unlocked, only level 3 keeps an enabled Animator.
		Assert.Equal (new [] { false, false, true, false }, Enumerable.Range (1, 4).Select (n => levels.GetChild (n).GetComponent<Animator> ().enabled));
	}

	[Fact]
	public void PlayShowsTheLevelsWithAnInterstitial ()
	{
		Run ("wait 3");
		string output = Run ("click Play");
		Assert.True (Find ("LevelsPanel").activeSelf);
		Assert.False (Find ("MainMenuPanel").activeSelf);
		Assert.Contains ("ad: interstitial S_AdmobInst", output);
	}

	[Fact]
	public void PickingALevelSetsTheMissionAndOpensTheCarScreenUnlessItIsLocked ()
	{
		PlayerPrefs.SetInt ("Level_3", 2);
		// Level 2 is still locked, so its Lock child is active and the host will not click it. The
		// scene stays MAINMENU.
		Run ("wait 3", "click Play", "click Level 2");
		Assert.Equal ("MAINMENU", Scene);
		Run ("click Level 3");
		Assert.Equal ("CARSELECTION", Scene);
		Assert.Equal (3, Pref ("CurrentMission"));
	}

	[Fact]
	public void SoundTogglesTheSpriteTheListenerAndThePref ()
	{
		Run ("wait 3", "click SoundButton");
		Assert.Equal ("SoundOff", Find ("SoundButton").GetComponent<Image> ().sprite.name);
		Assert.True (AudioListener.pause);
		Assert.Equal (0, Pref ("Sound"));
		Run ("click SoundButton");
		Assert.False (AudioListener.pause);
		Assert.Equal (1, Pref ("Sound"));
	}

	[Fact]
	public void TheBackKeyClosesAPanelOrAsksToExit ()
	{
		// The first Escape closes LevelsPanel. The second opens ExitPanel with an interstitial ad,
		// and No closes it again. Two further Escapes open and then close ExitPanel, and the last
		// Escape before Yes opens it again so that Yes can quit.
		Run ("wait 3", "click Play", "key escape");
		Assert.True (Find ("MainMenuPanel").activeSelf);
		Assert.False (Find ("LevelsPanel").activeSelf);
		Assert.Contains ("ad: interstitial S_Applovin_CB_Heyzapp_StartApp", Run ("key escape"));
		Assert.True (Find ("ExitPanel").activeSelf);
		Run ("click No");
		Assert.True (Find ("MainMenuPanel").activeSelf);
		Run ("key escape", "key escape");
		Assert.False (Find ("ExitPanel").activeSelf);
		Assert.Contains ("quit", Run ("key escape", "click Yes"));
	}

	[Fact]
	public void ShareStartsASendIntentWithTheSubjectAndTheStoreLink ()
	{
		// The Java bridge stub turns ACTION_SEND and EXTRA_SUBJECT into android.intent.action.SEND
		// and android.intent.extra.SUBJECT, and prints every call made on the intent.
		Assert.Contains ("startActivity: setAction (android.intent.action.SEND); setType (text/plain); "
			+ "putExtra (android.intent.extra.SUBJECT, Car vs Train Real Racing Simulator : ); "
			+ "putExtra (android.intent.extra.TEXT, https://play.google.com/store/apps/details?id=com.example.carvstrain.realracing.sim)",
			Run ("wait 3", "click Share"));
	}

	[Fact]
	public void TheStoreButtonsOpenTheirAddresses ()
	{
		string output = Run ("wait 3", "click More", "click RateUs", "click icon1", "click icon2");
		Assert.Contains ("open https://play.google.com/store/apps/developer?id=Example+Studio", output);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.carvstrain.realracing.sim", output);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.waterboatfun", output);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.racinghorse", output);
	}
}
