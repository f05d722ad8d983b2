using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example afresh for each test, with the PlayerPrefs in memory, and runs its commands.
/// </summary>
public abstract class Scenes
{
	readonly StringWriter output = new StringWriter ();

	protected Scenes ()
	{
		Console.SetOut (output);
		Program.Start (null);
	}

	/// <summary>
	/// Runs the commands and answers what they printed.
	/// </summary>
	protected string Run (params string[] commands)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands)
		{
			Program.Command (command);
		}
		return output.ToString ();
	}

	/// <summary>
	/// From the splash to the car screen of an unlocked mission.
	/// </summary>
	protected string Open (int mission)
	{
		PlayerPrefs.SetInt ("Level_" + mission, 2);
		return Run ("wait 3", "click Play", "click Level " + mission);
	}

	/// <summary>
	/// Plays the mission to a second after the countdown's GO, then runs the commands.
	/// </summary>
	protected string Race (int mission, params string[] commands)
	{
		Open (mission);
		Run ("click PlayBtn", "wait 10");
		return Run (commands);
	}

	protected static string Scene
	{
		get { return SceneManager.scenes [Application.loadedLevel].name; }
	}

	protected static GameObject Find (string name)
	{
		return SceneManager.objects.First (o => o.name == name);
	}

	protected static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}
}
