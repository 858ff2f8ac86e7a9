/*
 * Shows the plane's altitude and speed and a landing gear toggle in an on-screen panel. Update
 * samples the plane's height and rigidbody speed as integers, and OnGUI draws them. OnGUI also
 * switches gear and covergear so that exactly one of them is active, matching the toggle.
 */
using System;
using UnityEngine;

[Serializable]
public class CockpitHud : MonoBehaviour
{
	public Transform plane;

	public Transform gear;

	public Transform covergear;

	public float gearRase;

	public GUIContent item0 = new GUIContent(string.Empty);

	public GUIContent item1 = new GUIContent(string.Empty);

	public GUIContent item2 = new GUIContent("Alt...");

	private bool item7value = true;

	public GUIContent item7 = new GUIContent("Landing Gear");

	public GUISkin guiSkin;

	public int Alt;

	public int Spd;

	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		GUI.Box(new Rect(0f,Screen.height-100,200f,100f),"Plane");
		GUI.Box(new Rect(70f,Screen.height-80,120f,70f),item0);
		GUI.Box(new Rect(10f,Screen.height-80,50f,70f),item1);
		GUI.Label(new Rect(20f,Screen.height-80,100f,50f),"Alt...");
		GUI.Label(new Rect(15f,Screen.height-60,100f,50f),"Speed");
		GUI.Label(new Rect(80f,Screen.height-80,100f,50f),Alt.ToString());
		GUI.Label(new Rect(80f,Screen.height-60,100f,50f),Spd.ToString());
		// item7value keeps the toggle state across frames; it starts true, so the gear is shown
		// from the first GUI pass.
		item7value = GUI.Toggle(new Rect(80f,Screen.height-40,100f,50f),item7value,item7);
		if (item7value)
		{
			gear.active = true;
			covergear.active = false;
			GUI.Label(new Rect(20f,Screen.height-40,100f,50f),"on");
		}
		if (!item7value)
		{
			gear.active = false;
			covergear.active = true;
			GUI.Label(new Rect(20f,Screen.height-40,100f,50f),"off");
		}
	}

	public virtual void Update()
	{
		// The cast truncates toward zero, so a height of 12.9 shows as 12.
		Alt = (int)(plane.transform.position.y);
		Spd = (int)(plane.rigidbody.velocity.magnitude);
	}
}
