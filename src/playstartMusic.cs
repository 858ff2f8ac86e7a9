using UnityEngine;
using System.Collections;
[System.Serializable]
public class playstartMusic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Starts the timed voice sequence.
		StartCoroutine(playMusic());
	}
	
public virtual IEnumerator playMusic()
{
	yield return new WaitForSeconds(2);
	if (PlayerPrefs.GetInt("Effects") == 0)

	GameObject.Find("playStartDialog").audio.Play();
	
	
	// Waits for the clip's full length even when it was not played, so RogerThat always starts
	// about 2 seconds plus that length after Start.
	yield return new WaitForSeconds(GameObject.Find ("playStartDialog").audio.clip.length);
	
	if (PlayerPrefs.GetInt("Effects") == 0)
	GameObject.Find("RogerThat").audio.Play();
  
      
}
	// Update is called once per frame
	void Update () {
		
	}
}
