/*
 * Destroys its game object five seconds after the component starts.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyAfterDelay : MonoBehaviour
{
	public virtual void Start()
	{
		UnityEngine.Object.Destroy(gameObject, 5F);
	}
}
