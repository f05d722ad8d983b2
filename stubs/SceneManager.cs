// Stand-in for the Unity engine's scene loading and frame loop (namespace UnityEngine.SceneManagement).
// The host (example/) names the scenes in build order, loads the first and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour owner, IEnumerator routine)> ();
		internal static int? pending;

		/// <summary>
		/// Ends the scene that is loaded, builds scene index and starts its scripts.
		/// </summary>
		public static void LoadScene (int index)
		{
			objects.ForEach (o => Object.Destroy (o));
			objects = new List<GameObject> ();
			coroutines.Clear ();
			pending = null;
			Application.loadedLevel = index;
			scenes [index].build ();
			Call ("Start");
		}

		/// <summary>
		/// One frame of 1/60 s: Start for scripts not yet started, FixedUpdate, Update, then the
		/// coroutines that were running before the frame and are not stopped (a wait within 0.0001 s
		/// of its end is over, so float sums of 1/60 cost no extra frame); a scene asked for loads at
		/// its end.
		/// </summary>
		public static void Frame ()
		{
			Time.deltaTime = Time.timeScale / 60f;
			var running = coroutines.ToList ();
			Call ("Start");
			Call ("FixedUpdate");
			Call ("Update");
			foreach (var coroutine in running)
			{
				WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
				if (!coroutines.Contains (coroutine) || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove (coroutine);
				} else if ((wait == null || (wait.seconds -= Time.deltaTime) <= 0.0001f) && !coroutine.routine.MoveNext ())
				{
					coroutines.Remove (coroutine);
				}
			}
			Input.pressed.Clear ();
			if (pending != null)
			{
				LoadScene (pending.Value);
			}
		}

		static void Call (string method)
		{
			foreach (MonoBehaviour script in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ())
			{
				if (script.gameObject.activeInHierarchy && script.started == (method != "Start"))
				{
					script.started = true;
					script.Send (method);
				}
			}
		}
	}
}
