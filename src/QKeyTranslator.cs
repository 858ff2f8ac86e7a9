/*
 * While Q is held, moves the object one local X unit per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class QKeyTranslator : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKey(KeyCode.Q))
		{
			transform.Translate(1F, 0F, 0F);
		}
	}
}
