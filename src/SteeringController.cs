/*
 * Sets local yaw to the horizontal axis times Turn, returning to zero on release, and pushes the
 * plane along its local forward axis while Right Alt is held.
 */
using System;
using UnityEngine;

[Serializable]
public class SteeringController : MonoBehaviour
{
	public int Turn;

	public Transform Wheel;

	public Rigidbody plane;

	public virtual void Update()
	{
		float axis = Input.GetAxis("Horizontal");
		float yaw = axis * Turn;
		Vector3 localEulerAngles = transform.localEulerAngles;
		localEulerAngles.y = yaw;
		transform.localEulerAngles = localEulerAngles;
		if (Input.GetKey(KeyCode.RightAlt))
		{
			plane.rigidbody.AddRelativeForce(0f, 0f, 2f);
		}
	}
}
