// Stand-in for the game's ads service: it shows no ad and rewards nothing, only prints and keeps what it
// was asked. A scene puts it on "PauseMenuAds" and on the jet-selection object.
using System.Collections.Generic;
using UnityEngine;

public class AdsStandIn : MonoBehaviour
{
	public List<string> asked = new List<string>();

	void Ask(string request)
	{
		print("Ads: " + request);
		asked.Add(request);
	}

	public virtual void showPauseInter() { Ask("showPauseInter"); }
	public virtual void ShowInter(int id) { Ask("ShowInter " + id); }
	public virtual void LogLevelComplete(int level) { Ask("LogLevelComplete " + level); }
	public virtual void watchVideoClicked() { Ask("watchVideoClicked"); }
}
