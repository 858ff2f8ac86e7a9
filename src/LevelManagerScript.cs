using UnityEngine;

[System.Serializable]
public class LevelManagerScript : MonoBehaviour {
	// Set by EnemyBase when a base goes; GameWinScript reads and clears it.
	[System.NonSerialized]
	public static bool isBaseDestroyed;
}
