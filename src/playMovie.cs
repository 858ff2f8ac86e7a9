using UnityEngine;
[System.Serializable]
public class playMovie : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Shows 02.mp4 full screen on black, and any input cancels it.
		Handheld.PlayFullScreenMovie ("02.mp4",Color.black,FullScreenMovieControlMode.CancelOnInput);

	}
}
