/*
 * Handles a rate-us dialog. disableall hides the main menu buttons, and both the like and not-now
 * handlers show them again and close the dialog.
 */
using System;
using UnityEngine;
[Serializable]
public class RateUsScript : MonoBehaviour
{
public GameObject likeit;
public GameObject NotNowButton;
public GameObject rateDialog;
public GameObject Play;
public GameObject rateus;
public GameObject moreapps;
public GameObject FacebookButton;
public GameObject setting;
public virtual void Start()
{
}
public virtual void disableall()
{
Play.SetActive(false);
rateus.SetActive(false);
moreapps.SetActive(false);
FacebookButton.SetActive(false);
setting.SetActive(false);
}
public virtual void likeitfunction()
{
// Only the like path sets AlreadyRated, so choosing not now leaves that preference unchanged.
PlayerPrefs.SetInt("AlreadyRated", 1);
Play.SetActive(true);
rateus.SetActive(true);
moreapps.SetActive(true);
FacebookButton.SetActive(true);
setting.SetActive(true);
// Opens the store page for the game before closing the dialog.
Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jetgame");
rateDialog.SetActive(false);
}
public virtual void notnowfunction()
{
Play.SetActive(true);
rateus.SetActive(true);
moreapps.SetActive(true);
FacebookButton.SetActive(true);
setting.SetActive(true);
rateDialog.SetActive(false);
}
public virtual void Update()
{
}
} // RateUsScript
