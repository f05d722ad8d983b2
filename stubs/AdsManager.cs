// Stand-in for the ad networks' manager: it keeps and prints the banner's state, prints each
// interstitial asked for, and plays the rewarded video to its end, which rewards the car screen.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();
	public bool bannerShown;

	public void HideBanner ()
	{
		bannerShown = false;
		Console.WriteLine ("ad: banner hidden");
	}

	public void ShowBannerAtTop ()
	{
		bannerShown = true;
		Console.WriteLine ("ad: banner shown at top");
	}

	public void S_AdmobInst ()
	{
		Interstitial ();
	}

	public void S_Applovin_CB_Heyzapp_StartApp ()
	{
		Interstitial ();
	}

	public void S_Heyzapp_Applovin_Startapp ()
	{
		Interstitial ();
	}

	public void S_Unity_Heyzapp_Startapp ()
	{
		Interstitial ();
	}

	public void S_Heyzapp_CB_StartApp ()
	{
		Interstitial ();
	}

	void Interstitial ([CallerMemberName] string name = "")
	{
		Console.WriteLine ("ad: interstitial " + name);
	}

	public void Rewardedvideo ()
	{
		Console.WriteLine ("ad: rewarded video played to its end");
		PlayerPrefs.SetInt ("VideoCarBtn", 2);
	}
}
