/*
 * Turns the object toward the target after Update, either easing by damping times deltaTime or
 * snapping when smooth is off.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour
{
	public Transform target;

	public float damping = 6f;

	public bool smooth = true;

	public virtual void LateUpdate()
	{
		if (target)
			if (smooth)
			{
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime * damping);
			}
			else
				transform.LookAt(target);
	}

	public virtual void Start()
	{
		// Freezing rigidbody rotation keeps physics from changing the scripted rotation.
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
}
