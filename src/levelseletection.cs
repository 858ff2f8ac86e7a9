/*
 * Drives a level-selection menu. Start looks up the music and click-sound objects by name, starts
 * music when Sounds is 0, and hides the first tlevelsunlocked - 1 children of LockedLevels. Each
 * LevelN handler plays the click when Effects is 0, saves its number under LevelClicked, and puts
 * its objective text in a static field. It then loads that scene with the loading image enabled,
 * or shows LockedDialog when its unlock check fails. Start must run before any handler, because
 * the handlers use the btnClick found there.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Linq;
using System;

[Serializable]
public class Levelseletection : MonoBehaviour
{

    /// <summary>
    /// Shown instead of loading a scene when a level's unlock check fails.
    /// </summary>
    public GameObject LockedDialog;
    /// <summary>
    /// Parent of lock overlays indexed from zero; Start hides its first tlevelsunlocked - 1
    /// children, so it needs at least that many or GetChild throws.
    /// </summary>
    public GameObject LockedLevels;

    GameObject MM;
    GameObject btnClick;
    [NonSerialized]
    public static String ObjectiveMessage;
    /// <summary>
    /// Unlock count the handlers compare against; Start overwrites any Inspector value with 10.
    /// </summary>
    public int tlevelsunlocked;

    public virtual void Start()
    {
        MM = GameObject.Find("bgsound");
        btnClick = GameObject.Find("btnClick");
        // GetInt gives 0 for a missing key, so music also starts when Sounds was never saved.
        if (PlayerPrefs.GetInt("Sounds") == 0)
            MM.GetComponent<AudioSource>().Play();
        tlevelsunlocked = 10;

        // With tlevelsunlocked at 10, i runs from 0 to 8, hiding nine overlays.
        for (int i = 0; i < tlevelsunlocked - 1; i++)
        {
            LockedLevels.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    public virtual void Level1()
    {

        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        // Written to PlayerPrefs so the chosen number persists across the scene load.
        PlayerPrefs.SetInt("LevelClicked", 1);
        ObjectiveMessage = "Destroy Enemy Air Base \n and Escape Safely";
        GameObject.Find("loading").GetComponent<Image>().enabled = true;
        // Seeds the progress key with 1 only when it is 0 or unset, leaving any higher saved value
        // as it is.
        if (PlayerPrefs.GetInt("LevelsUnlocked") == 0)
            PlayerPrefs.SetInt("LevelsUnlocked", 1);

        // Level 1 has no unlock check and always loads.
        Application.LoadLevel("Level1");

    }

    public virtual void Level2()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("LevelClicked", 2);
        ObjectiveMessage = "Destroy the communication system \n of both enemy bases";
        // Levels 2 to 9 use >=, so any count at or above the level number opens it; with the 10
        // set in Start, all of them pass.
        if (tlevelsunlocked >= 2)
        {
            Application.LoadLevel("Level2");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }
    }

    public virtual void Level3()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("LevelClicked", 3);
        ObjectiveMessage = "Enemy Ship have attacked. Destroy all 10 of them";
        if (tlevelsunlocked >= 3)
        {
            Application.LoadLevel("Level3");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }

    }

    public virtual void Level4()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("LevelClicked", 4);
        ObjectiveMessage = "Eliminate 5 enemy jet and rescue your airbase";
        if (tlevelsunlocked >= 4)
        {
            Application.LoadLevel("Level4");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }

    }

    public virtual void Level5()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("LevelClicked", 5);
        ObjectiveMessage = "Survive the attack from 10 enemy jets and destroy them all";
        if (tlevelsunlocked >= 5)
        {
            Application.LoadLevel("Level5");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }

    }

    public virtual void Level6()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("LevelClicked", 6);
        ObjectiveMessage = "One of the traitor from troops is escaping with secret. Chase them and take him down";
        if (tlevelsunlocked >= 6)
        {
            Application.LoadLevel("Level6");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }

    }

    public virtual void Level7()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("LevelClicked", 7);
        ObjectiveMessage = "Find and Eliminate 5 enemy jets";
        if (tlevelsunlocked >= 7)
        {
            Application.LoadLevel("Level7");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }

    }

    public virtual void Level8()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("LevelClicked", 8);
        ObjectiveMessage = "Destroy Enemy Bases using \nMissiles only";
        if (tlevelsunlocked >= 8)
        {
            Application.LoadLevel("Level8");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }

    }

    public virtual void Level9()
    {

        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();

        PlayerPrefs.SetInt("LevelClicked", 9);
        ObjectiveMessage = "Chase and Destroy \n F35 Commando jet";
        if (tlevelsunlocked >= 9)
        {
            Application.LoadLevel("Level9");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }
    }

    public virtual void Level10()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();

        PlayerPrefs.SetInt("LevelClicked", 10);
        ObjectiveMessage = "Stay Alive and Destroy \n All Enemies";
        // This one needs exactly 10, so a count of 11 would show the locked dialog even though
        // levels 2 to 9 would still open.
        if (tlevelsunlocked == 10)
        {
            Application.LoadLevel("Level10");
            GameObject.Find("loading").GetComponent<Image>().enabled = true;
        }
        else
        {
            LockedDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Returns to the Jet Selection scene with the loading image shown and leaves every saved key
    /// unchanged.
    /// </summary>
    public virtual void goback()
    {
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        GameObject.Find("loading").GetComponent<Image>().enabled = true;
        Application.LoadLevel("Jet Selection");
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
