/*
 * Sets the object's local X and Z angles from the accelerometer each frame, replacing earlier
 * values rather than adding to them.
 */
using System;
using UnityEngine;

[Serializable]
public class AccelerometerTilter : MonoBehaviour
{
	public virtual void Update()
	{
		float y = Input.acceleration.y;
		float x = Input.acceleration.x;
		// For example, an X reading of 0.5 gives an X angle of -30 degrees.
		float pitch = x * (-1) * 60;
		Vector3 eulerAngles = transform.localEulerAngles;
		eulerAngles.x = pitch;
		transform.localEulerAngles = eulerAngles;
		float roll = y * 45;
		Vector3 eulerAngles1 = transform.localEulerAngles;
		eulerAngles1.z = roll;
		transform.localEulerAngles = eulerAngles1;
	}
}
