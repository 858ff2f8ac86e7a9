/*
 * Yaws the object each frame by the negated accelerometer Y reading times rotateSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class AccelerometerRotator : MonoBehaviour
{
	public float speed = 1f;

	public float rotateSpeed = 3f;

	public virtual void Update()
	{
		transform.Rotate(0f,(-Input.acceleration.y) * rotateSpeed,0f);
	}
}
