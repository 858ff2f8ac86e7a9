/*
 * Keeps the camera a set distance behind the target and looking at it, easing toward the target's
 * heading and height in LateUpdate so it follows movement made in Update.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraSmoothFollow : MonoBehaviour
{
	public Transform target;

	public float distance = 10f;

	public float height = 5f;

	public float heightDamping = 2f;

	public float rotationDamping = 3f;

	public virtual void LateUpdate()
	{
		if (!target)
			return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damping times deltaTime is the lerp fraction; at 3 and 60 fps the angle closes about 5
		// percent of the gap per frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight,wantedHeight,heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f,currentRotationAngle,0f);
		transform.position = target.position;
		transform.position = transform.position - (currentRotation * Vector3.forward * distance);
		Vector3 position = transform.position;
		position.y = currentHeight;
		transform.position = position;
		transform.LookAt(target);
	}
}
