/*
 * Aims the spawn point at whatever the mouse ray hits and, on a left click, launches a missile
 * copy along it at speed.
 */
using System;
using UnityEngine;

[Serializable]
public class MissileLauncher : MonoBehaviour
{
	public Transform Spawn;

	public Rigidbody Missle;

	public int waitTime;

	public int speed;

	private Ray ray;

	private RaycastHit hit;

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Mouse0))
		{
			// The launch happens before this frame's aim update, so it uses the previous frame's
			// direction.
			Rigidbody rigidbody = (Rigidbody)UnityEngine.Object.Instantiate(Missle,Spawn.position,Spawn.rotation);
			rigidbody.velocity = Spawn.forward * speed;
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit))
		{
			Vector3 point = hit.point;
			Spawn.transform.LookAt(point);
		}
	}
}
