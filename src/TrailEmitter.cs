/*
 * Scales trail emission with the plane's speed: 20 units per second gives a rate of 200.
 */
using System;
using UnityEngine;

[Serializable]
public class TrailEmitter : MonoBehaviour
{
	public Transform plane;

	public ParticleSystem Trail;

	public float Emission;

	public virtual void Update()
	{
		float magnitude = plane.rigidbody.velocity.magnitude;
		Trail.emissionRate = magnitude * 10f;
	}
}
