/*
 * Moves 1.5 local X units per frame; StartMoving re-enables it.
 */
using System;
using UnityEngine;

[Serializable]
public class ConstantMover : MonoBehaviour
{
	public virtual void Update()
	{
		transform.Translate(10F*0.15F,0F,0F);
	}

	public virtual void StartMoving()
	{
		enabled = true;
	}
}
