using UnityEngine;

[System.Serializable]
public class stats : MonoBehaviour {
	// Counts of the current mission, shown on the win panel and cleared by Retry, Next and MainMenu.
	[System.NonSerialized]
	public static int missileFired;
	[System.NonSerialized]
	public static int TargetDestroyed;
	[System.NonSerialized]
	public static int score;
}
