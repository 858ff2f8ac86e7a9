/*
 * Hides the smoke object at start, then shows it on each frame where the player's PlayerGetHit
 * health is above 0 and below 40. Nothing here hides it again.
 */
using System;
using UnityEngine;
[Serializable]
public class MotionBlurHandler : MonoBehaviour
{
private MotionBlur blurVariable;
private GameObject Player;
public GameObject Smoke;
public virtual void Start()
{
Player = GameObject.Find("Player");
blurVariable = (MotionBlur)GameObject.Find("maincamera").GetComponent(typeof(MotionBlur));
Smoke.SetActive(false);
}
public virtual void Update()
{
if (Player != null && ((PlayerGetHit)Player.GetComponent(typeof(PlayerGetHit))).health < 40 && ((PlayerGetHit)Player.GetComponent(typeof(PlayerGetHit))).health > 0)
Smoke.SetActive(true);
}
} // MotionBlurHandler
