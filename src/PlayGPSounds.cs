using System;
using UnityEngine;
[Serializable]
public class PlayGPSounds : MonoBehaviour
{
public virtual void Start()
{
if (PlayerPrefs.GetInt("Sounds") == 0)
GameObject.Find("GP").audio.Play();
}
public virtual void Update()
{
// Effects 0 means the engine sound, an effect, is on. Below speed 100 it pauses and above 100 it
// resumes, so at exactly 100 it keeps its current state.
if (PlayerPrefs.GetInt("Effects") == 0 && moveairplane.speed >= 100 == false && GameObject.Find("planeSound").audio.isPlaying && PauseMenuScript.isPause == false && GameOverScript.isGameOver == false)
GameObject.Find("planeSound").audio.Pause();
if (PlayerPrefs.GetInt("Effects") == 0 && PauseMenuScript.isPause)
{
GameObject.Find("planeSound").audio.Pause();
print("Pausing");
}
else if (PlayerPrefs.GetInt("Effects") == 0 && moveairplane.speed <= 100 == false && GameObject.Find("planeSound").audio.isPlaying == false && PauseMenuScript.isPause == false && GameOverScript.isGameOver == false)
GameObject.Find("planeSound").audio.Play();
}
} // PlayGPSounds
