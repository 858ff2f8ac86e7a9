/*
 * Yaws the object at speed degrees per second, one way for A and the other for D; holding both
 * cancels out.
 */
using System;
using UnityEngine;

[Serializable]
public class KeyYawRotator : MonoBehaviour
{
	public float speed = 50f;

	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.A))
		{
			transform.Rotate(Vector3.up*speed*Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.D))
		{
			transform.Rotate(-Vector3.up*speed*Time.deltaTime);
		}
	}
}
