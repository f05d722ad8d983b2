/*
 * Steps a camera rig through a list of target transforms. LerpNext and LerpPreviouse stop any
 * running move, move the static index i one step with wrap-around, and raise the static isLerp
 * flag. Update turns that flag into a fresh Transition, which eases lerpCam from initialPos toward
 * target[i]. Start moves this object onto RCC_CAM, hides RCC_CAM and runs Strter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lerp_cam_last : MonoBehaviour
{
	public static lerp_cam_last Instance;
	public List<Transform> target;
	public float transitionDuration = 3.5f;
	public Transform initialPos;
	public GameObject lerpCam;
	public static bool isLerp;
	public GameObject RCC_CAM;
	public static int i;
	private float time;
	private float time1;
	private float t_ = 6;
	private Coroutine transition;

	void Start()
	{
		gameObject.transform.position = RCC_CAM.transform.position;
		RCC_CAM.SetActive (false);
		i = 0;
		Instance = this;
		StartCoroutine (Strter ());
	}

	void Update()
	{
		// The flag is cleared at once, so each call starts one Transition. The call has already
		// stopped a running one.
		if (isLerp)
		{
			isLerp = false;
			transition = StartCoroutine (Transition ());
		}
	}

	/// <summary>
	/// At timeScale 1, t gains 1/transitionDuration per second (1/3.5 by default). Lerp clamps t to
	/// 1, so lerpCam arrives after about 3.5 s and holds there while the three loops run on until t
	/// passes 6.1, about 21 s in all.
	/// </summary>
	IEnumerator Transition()
	{
		float t = 0;
		while (t <= 2)
		{
			t += Time.deltaTime * (Time.timeScale / transitionDuration);
			lerpCam.transform.position = Vector3.Lerp (initialPos.transform.position, target [i].position, t);
			lerpCam.transform.rotation = Quaternion.Lerp (initialPos.rotation, target [i].rotation, t);
			yield return 0;
		}
		 while (t < 4 && t > 2)
		{
			t += Time.deltaTime * (Time.timeScale / transitionDuration);
			lerpCam.transform.position = Vector3.Lerp (initialPos.transform.position, target [i].position, t);
			lerpCam.transform.rotation = Quaternion.Lerp (initialPos.rotation, target [i].rotation, t);
			yield return 0;
		}
		while (t <  6.1f && t> 4)
		{
			t += Time.deltaTime * (Time.timeScale / transitionDuration);
			lerpCam.transform.position = Vector3.Lerp (initialPos.transform.position, target [i].position, t);
			lerpCam.transform.rotation = Quaternion.Lerp (initialPos.rotation, target [i].rotation, t);
			yield return 0;
		}
		isLerp = false;
	}

	/// <summary>
	/// With three targets, Strter's three calls move i from 0 to 1, then 2, then back to 0. target
	/// must hold at least one entry, since Transition indexes it.
	/// </summary>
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
		// Steps come 3 s apart, so each Transition is still running when the next step stops it.
		LerpNext ();
		yield return new WaitForSeconds (3f);
		LerpNext ();
		yield return new WaitForSeconds (3f);
		LerpNext ();
		yield return new WaitForSeconds (3.1f);
	
 	}
}
