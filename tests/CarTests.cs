/*
 * Checks the car-selection screen by typing commands into the example host and reading what it
 * prints. Each test stores PlayerPrefs, opens the screen for a mission number with Open, and then
 * checks the preferences, the objects' active state and the printed "buttons:" and "text:" lines.
 * The "buttons:" line lists only pressable buttons, in creation order, so a whole-line match also
 * proves which buttons are hidden.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : Scenes
{
	[Fact]
	public void TheCarScreenSeedsDefaultsAndShowsTheBalanceAndTheVideo ()
	{
		string output = Open (1);
		// Opening the screen writes 1 for each of these keys. Here 1 marks cars 2 to 5 as locked,
		// and later tests use 2 to mean unlocked.
		Assert.Equal (new [] { 1, 1, 1, 1, 1, 1 }, new [] { "car2", "car3", "car4", "car5", "SelectedCar", "VideoCarBtn" }.Select (Pref));
		Assert.Contains ("text: Current Assets : $0", output);
		Assert.Contains ("buttons: PlayBtn, VideoCarBtn, prev, next, Home", output);
	}

	[Fact]
	public void RemovedAdsHideTheVideoButton ()
	{
		PlayerPrefs.SetInt ("Removeads", 1);
		Assert.Contains ("buttons: PlayBtn, prev, next, Home", Open (1));
	}

	[Fact]
	public void BrowsingShowsTheChosenModelItsBuyStateAndPrice ()
	{
		Open (1);
		// From car 1, next selects car 2, which is locked and costs 1000. With a balance of 0, the
		// screen shows BuyOffBtn instead of PlayBtn.
		string output = Run ("click next");
		Assert.Equal (2, Pref ("SelectedCar"));
		Assert.True (Find ("car2").activeSelf && Find ("carshow2").activeSelf);
		Assert.False (Find ("car1").activeSelf || Find ("carshow1").activeSelf);
		Assert.Contains ("buttons: BuyOffBtn, VideoCarBtn, prev, next, Home", output);
		Assert.Contains ("text: PRICE - $1000", output);
	}

	[Fact]
	public void PrevAndNextWrapBetweenOneAndFive ()
	{
		Open (1);
		Run ("click prev");
		// Prev from 1 wraps to 5, and next from 5 wraps back to 1.
		Assert.Equal (5, Pref ("SelectedCar"));
		Run ("click next");
		Assert.Equal (1, Pref ("SelectedCar"));
	}

	[Theory]
	[InlineData ("next", 999, "BuyOffBtn")]
	[InlineData ("next", 1000, "BuyOnBtn")]
	[InlineData ("prev", 7999, "BuyOffBtn")]
	[InlineData ("prev", 8000, "BuyOnBtn")]
	public void ABuyButtonIsActiveOnlyWhenTheBalanceCoversThePrice (string browse, int balance, string button)
	{
		// The balance is stored under the key Socres, spelled that way. Next reaches car 2, priced
		// at 1000, and prev reaches car 5, priced at 8000. One coin short of the price leaves the
		// buy button off.
		PlayerPrefs.SetInt ("Socres", balance);
		Open (1);
		Assert.Contains ("buttons: " + button + ", VideoCarBtn, prev, next, Home", Run ("click " + browse));
	}

	[Fact]
	public void BuyingTakesThePriceAndUnlocksTheCar ()
	{
		PlayerPrefs.SetInt ("Socres", 3500);
		Open (1);
		// Two nexts select car 3. Buying it takes 3000 from 3500, leaving 500, and stores 2 under
		// car3.
		string output = Run ("click next", "click next", "click BuyOnBtn");
		Assert.Equal (500, Pref ("Socres"));
		Assert.Equal (2, Pref ("car3"));
		Assert.EndsWith ("buttons: PlayBtn, VideoCarBtn, prev, next, Home\ntext: UnLocked\ntext: Current Assets : $500\n", output.Replace ("\r", ""));
	}

	[Fact]
	public void TheRewardedVideoAddsAThousandOnceThenItsButtonHides ()
	{
		Open (1);
		// The stub's Rewardedvideo stores 2 under VideoCarBtn. After the first click the button
		// hides, so the second click finds no pressable button and adds nothing.
		Run ("click VideoCarBtn", "click VideoCarBtn");
		Assert.Equal (1000, Pref ("Socres"));
		Assert.False (Find ("VideoCarBtn").activeSelf);
	}

	[Theory]
	[InlineData (9, "GAMEPLAY_JUNGLE")]
	[InlineData (10, "GAMEPLAY_CITY")]
	[InlineData (11, "GAMEPLAY_ROCK")]
	[InlineData (20, "GAMEPLAY_SNOW")]
	public void PlayLoadsTheMissionsScene (int mission, string scene)
	{
		// These missions sit at the edges of the scene bands: 9 plays in the jungle and 10 in the
		// city, 11 plays on the rocks, and 20 plays in the snow.
		Open (mission);
		Run ("click PlayBtn");
		Assert.Equal (scene, Scene);
	}

	[Fact]
	public void HomeGoesBackToTheMainMenu ()
	{
		Open (1);
		Run ("click Home");
		Assert.Equal ("MAINMENU", Scene);
	}
}
