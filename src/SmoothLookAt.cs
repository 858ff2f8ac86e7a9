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
				Quaternion _Quaternion = Quaternion.LookRotation(target.position - (base.transform.position));
				// Eases toward facing the target; damping 6 at 60 fps covers 10% per frame.
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation,_Quaternion,((float)((Time.deltaTime))) * damping);
			}
			else
				base.transform.LookAt(target);
	}

	public virtual void Start()
	{
		// Stops physics from rotating the body against this script.
		if (rigidbody)
			rigidbody.freezeRotation = true;
	}
}
