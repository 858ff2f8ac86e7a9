/*
 * Runs the objectives for levels 2 to 9, chosen by the saved LevelClicked value. Start caches the
 * scene groups whose child count measures progress. Update toggles the engine sound by speed and
 * pause state, refreshes the kill counter, starts scripted chases and checks the win condition.
 * When a goal is met, LevelCompleted plays a sound and hands off to GameWinScript.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LevelHandling : MonoBehaviour {
		
		public GameObject GameWin;

		private GameObject EnemyBases;
		private GameObject GP;
		private Text kills;
		public int curLevel;
		private GameObject Ships;
		private GameObject Planes;
		private GameObject LevelCompleteSound;
		private bool isLevelCompleted;
		
		// Use this for initialization
		public virtual void Start () {
			
			LevelCompleteSound = GameObject.Find("LevelCompleteSound");
			GP = GameObject.Find("GP");
			if(PlayerPrefs.GetInt("Sounds") == 0)
				GP.audio.Play();
			// Only the objects a level needs are looked up and the rest stay null, so Update must
			// read each one only under the same level number.
			curLevel = PlayerPrefs.GetInt("LevelClicked");
			//Level 2 Enemy Bases
			if(curLevel ==2)
			EnemyBases = GameObject.Find ("Enemy Bases");
			
			//Level 3 Sea Ships
			else if(curLevel == 3){
			Ships = GameObject.Find ("Ships");
			// In Update, level 3's counter shows 20 minus the remaining ships against a goal of
			// 10: 14 ships left reads 6 / 10, and the level is won once 10 or fewer remain.
			kills = (Text)GameObject.Find ("kills").GetComponent(typeof(Text));
			}
			//Level 4 Enemy Fighters Planes
			else if(curLevel == 4){
			// Level 4 counts from 10 planes with a goal of 5; levels 5 and 7 use the same scheme
			// with 20 and 10, and 10 and 5.
			Planes = GameObject.Find ("Planes");
			kills = (Text)GameObject.Find ("kills").GetComponent(typeof(Text));
			}
			//Level 5 Enemy Jets
			else if(curLevel == 5){
			Planes = GameObject.Find ("Planes");
			kills = (Text)GameObject.Find ("kills").GetComponent(typeof(Text));
			}
			
 			//Level 6 Chasing Fighter Plane
			else if(curLevel == 6){
			Planes = GameObject.Find ("Planes");
			}
			
			//Level 7 Enemy Fighters Planes
			else if(curLevel == 7){
			Planes = GameObject.Find ("Planes");
			kills = (Text)GameObject.Find ("kills").GetComponent(typeof(Text));
			}
			//Level 8 Destroy by missile
			else if(curLevel == 8){
			EnemyBases = GameObject.Find ("Enemy Bases");
			kills = (Text)GameObject.Find ("kills").GetComponent(typeof(Text));
			// Level 8 turns off gun firing, so the bases can only be destroyed by missiles.
			GameObject.Find ("BulletFiring").SetActive(false);
			}

			//Level 9 Chasing F35 Commando
			else if(curLevel == 9){
			Planes = GameObject.Find ("Planes");
			}

			
			
			
		}
		
			
		// Update is called once per frame
	   public virtual void  Update (){
		// The engine loop pauses below speed 100 and resumes above it; at exactly 100 its state is
		// left as it was.
		if(PlayerPrefs.GetInt("Effects")==0){
		if(moveairplane.speed<100 && GameObject.Find ("planeSound").audio.isPlaying==true && PauseMenuScript.isPause == false && GameOverScript.isGameOver == false)
		GameObject.Find ("planeSound").audio.Pause ();
		}
		if(PlayerPrefs.GetInt("Effects") == 0){
			if(PauseMenuScript.isPause == true){
				GameObject.Find ("planeSound").audio.Pause ();
				print ("Pausing");
			}
			else if(moveairplane.speed > 100 && GameObject.Find ("planeSound").audio.isPlaying == false && PauseMenuScript.isPause == false && GameOverScript.isGameOver == false)
				GameObject.Find ("planeSound").audio.Play ();
			}
		//Handle Different levels
		if(curLevel == 3)
			kills.text= ((-Ships.transform.childCount + 20) + " / " + 10);
		else if(curLevel == 4)
			kills.text= ((-Planes.transform.childCount + 10) + " / " + 5);
		else if(curLevel == 5)
			kills.text= ((-Planes.transform.childCount + 20) + " / " + 10);
		else if(curLevel == 6){
			// The OkBtn preference works as a one-shot signal. It is reset to 0 at once, then the
			// jet is turned to y 270 and Plane1 is told to start its run.
			if(PlayerPrefs.GetInt("OkBtn")==1){
				PlayerPrefs.SetInt("OkBtn", 0);
				GameObject.Find ("new jet").transform.eulerAngles= new Vector3(0,270,0);
				GameObject.Find ("Plane1").SendMessage("StartMoving");
			}	
		}
		else if(curLevel == 7)
			kills.text= ((-Planes.transform.childCount + 10) + " / " + 5);
		else if(curLevel == 8)
			kills.text= ((-EnemyBases.transform.childCount + 4) + " / " + 4);
		else if(curLevel == 9){
			// Level 9 uses the same one-shot start as level 6.
			if(PlayerPrefs.GetInt("OkBtn")==1){
				PlayerPrefs.SetInt("OkBtn", 0);
				GameObject.Find ("new jet").transform.eulerAngles= new Vector3(0,270,0);
				GameObject.Find ("Plane1").SendMessage("StartMoving");
			}
		}
		//Check win condition
		if(curLevel == 2 && GameWin.activeInHierarchy == false && EnemyBases.transform.childCount==0){
			print("Level 2 completed");
			LevelCompleted();
		}
		
		else if(curLevel == 3 && GameWin.activeInHierarchy == false && Ships.transform.childCount<=10){
			print("Level 3 completed");
			LevelCompleted();
		}
		else if(curLevel == 4 && GameWin.activeInHierarchy == false && Planes.transform.childCount<=5){
			print("Level 4 completed");
			LevelCompleted();
		}
		else if(curLevel == 5 && GameWin.activeInHierarchy == false && Planes.transform.childCount<=10){
			print("Level 5 completed");
			LevelCompleted();
		}
		else if(curLevel == 6 && GameWin.activeInHierarchy == false && Planes.transform.childCount<=0){
			print("Level 6 completed");
			LevelCompleted();
		}
		else if(curLevel == 7 && GameWin.activeInHierarchy == false && Planes.transform.childCount<=5){
			print("Level 7 completed");
			LevelCompleted();
		}
		else if(curLevel == 8 && GameWin.activeInHierarchy == false && EnemyBases.transform.childCount==0){
			print("Level 8 completed");
			LevelCompleted();
		}
		else if(curLevel == 9 && GameWin.activeInHierarchy == false && Planes.transform.childCount<=0){
			print("Level 9 completed");
			LevelCompleted();
		}

		}
	//Level completed while playing any level
	public virtual void LevelCompleted (){
		// Update meets the goal each frame until the win panel shows, so this acts once.
		if(isLevelCompleted)
			return;
		isLevelCompleted = true;
		// Handing off starts the delayed win sequence in GameWinScript.
		if(PlayerPrefs.GetInt("Effects")==0)
		LevelCompleteSound.audio.Play();
		((GameWinScript)GameWin.GetComponent(typeof(GameWinScript))).LevelCompleted();
	}

}
