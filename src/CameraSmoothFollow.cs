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
		float num = (float)(target.eulerAngles.y);
		float num2 = (float)((target.position.y) + height);
		float eulerAngles = (float)((base.transform.eulerAngles.y));
		float position = (float)((base.transform.position.y));
		// Only yaw and height lag; the camera is rebuilt from them each frame.
		eulerAngles = Mathf.LerpAngle(eulerAngles,num,rotationDamping * Time.deltaTime);
		// Damping 2 at 60 fps closes about 3% of the height gap per frame.
		position = Mathf.Lerp(position,num2,heightDamping * Time.deltaTime);
		Quaternion _Quaternion = Quaternion.Euler(0f,eulerAngles,0f);
		base.transform.position = target.position;
		// Sits distance behind along the smoothed yaw; target pitch is ignored.
		base.transform.position = (base.transform.position) - (_Quaternion * Vector3.forward * distance);
		float y = position;
		Vector3 position1 = base.transform.position;
		float y1;
		position1.y = y1 = y;
		base.transform.position = position1;
		base.transform.LookAt(target);
	}
}
