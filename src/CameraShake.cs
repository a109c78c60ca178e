/*
 * Shakes this object's transform from animation curves over a duration, setting local position
 * and, except for earthquakes, local rotation, then zeroes both. The static helpers run on
 * camShake, the instance registered in Start and cleared in OnDestroy, so they need one alive.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MBehaviour {
	public static CameraShake camShake;
	
	public AnimationCurve shakeC = new AnimationCurve(new Keyframe(0F, 0.5f), new Keyframe(0.33F, 1f), new Keyframe(0.66F, 0f), new Keyframe(1F, 0.5f));
	public AnimationCurve equakeC = new AnimationCurve(new Keyframe(0f, 0.5f), new Keyframe(0.33f, 1f), new Keyframe(0.66f, 0f), new Keyframe(1f, 0.5f));
	
	private int setCurveTime = 0;
	
	void Start () {
		CameraShake.camShake = this;
	}
	
	/* STATIC FUNCTIONS
   */
	
	public static void earthquake(float duration) {
		camShake.StartCoroutine(camShake.shakeIt(new Vector3(0f, 1f, 0f), Vector3.zero, duration, true));
	}
	public static void shake(Vector3 pos, Vector3 rot) {
		camShake.StartCoroutine(camShake.shakeIt(pos, rot, 0.6f));
	}
	
	/* ENUMERATORS
   */
	public IEnumerator shakeIt(Vector3 posForce, Vector3 rotForce, float duration, bool earthquake=false) {
		float t = Time.deltaTime;
		while(t <= duration) {
			// If another shake already wrote the position this frame, this one adds to it instead
			// of overwriting, so overlapping shakes stack.
			if (Time.frameCount==setCurveTime) {
				// Earthquakes sample equakeC at t%1 within 0.25 s of either end and at
				// (t-0.25)%0.5 between, so t=0.6 reads 0.35.
				transform.localPosition += posForce*(earthquake?(equakeC.Evaluate(t<0.25f || duration-t<0.25f?t%1:(t-0.25f)%0.5f)-0.5f)*5:(shakeC.Evaluate(t/duration)-0.5f)*8);
			} else {
				transform.localPosition = posForce*(earthquake?(equakeC.Evaluate(t<0.25f || duration-t<0.25f?t%1:(t-0.25f)%0.5f)-0.5f)*5:(shakeC.Evaluate(t/duration)-0.5f)*8);
			}
			if(!earthquake) {
				transform.localRotation = Quaternion.Euler((shakeC.Evaluate(t/duration) - 0.5f)*rotForce);
			}
			setCurveTime = Time.frameCount;
			t += Time.deltaTime;
			yield return null;
		}
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.Euler(0, 0, 0);
	}
	
	void OnDestroy () {
		CameraShake.camShake = null;
	}
}
