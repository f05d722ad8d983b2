/*
 * Plays a fixed camera fly-through before handing over to the real camera. Start hides ActualCam,
 * resets the static index and runs Strter. Each of Strter's three LerpNext calls stops the
 * previous move, steps i with wrap-around and raises isLerp. Update then starts a Transition that
 * eases lerpCam from initialPos toward target[i].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lerp_cam_main : MonoBehaviour
{
	public static lerp_cam_main Instance;
	public List<Transform> target;
	public float transitionDuration = 3f;
	public Transform initialPos;
	public GameObject lerpCam;
	public GameObject ActualCam;
	public static bool isLerp;
	/// <summary>
	/// Separate from lerp_cam_last's field of the same name; because it is static, any instance's
	/// Start resets it for all instances.
	/// </summary>
	public static int i;
	private float time;
	private float time1;
	private float t_ = 6;
	private Coroutine transition;

	void Start()
	{
		i = 0;
		ActualCam.SetActive (false);
		Instance = this;
		StartCoroutine (Strter ());
	}

	void Update()
	{
		// Clearing the flag at once means each call starts one Transition. The call has already
		// stopped a running one.
		if (isLerp)
		{
			isLerp = false;
			transition = StartCoroutine (Transition ());
		}
	}

	IEnumerator Transition()
	{
		float t = 0;
		while (t <= 2)
		{
			// At timeScale 1, t advances by 1/transitionDuration per second, 1/3 by default. Lerp
			// clamps at 1, so the rig arrives in about 3 s.
			t += Time.deltaTime * (Time.timeScale / transitionDuration);
			lerpCam.transform.position = Vector3.Lerp (initialPos.position, target [i].position, t);
			lerpCam.transform.rotation = Quaternion.Lerp (initialPos.rotation, target [i].rotation, t);
			yield return 0;
		}
		while (t < 4 && t > 2)
		{
			t += Time.deltaTime * (Time.timeScale / transitionDuration);
			lerpCam.transform.position = Vector3.Lerp (initialPos.position, target [i].position, t);
			lerpCam.transform.rotation = Quaternion.Lerp (initialPos.rotation, target [i].rotation, t);
			yield return 0;
		}
		while (t < 6.1f && t > 4)
		{
			t += Time.deltaTime * (Time.timeScale / transitionDuration);
			lerpCam.transform.position = Vector3.Lerp (initialPos.position, target [i].position, t);
			lerpCam.transform.rotation = Quaternion.Lerp (initialPos.rotation, target [i].rotation, t);
			yield return 0;
		}
		isLerp = false;
	}

	public void LerpNext()
	{
		isLerp = true;
		if (transition != null)
		{
			StopCoroutine (transition);
		}

		if (i < target.Count - 1) {
			i++;
		}
		else 
		{
			i = 0;
		}
	}

	public void LerpPreviouse()
	{
		isLerp = true;
		if (transition != null)
		{
			StopCoroutine (transition);
		}

		if (i > 0) 
		{
			i--;
		} else 
		{
			i = target.Count - 1;
		}
	}

	IEnumerator Strter ()
	{
		LerpNext ();
		yield return new WaitForSeconds (3f);
		LerpNext ();
		yield return new WaitForSeconds (3f);
		LerpNext ();
		yield return new WaitForSeconds (3.1f);
		// Reached about 9.1 s after Start. Deactivating this object also stops the Transition
		// still running, which leaves lerpCam where the last step put it.
		ActualCam.SetActive (true);
		gameObject.SetActive (false);
	}

}
