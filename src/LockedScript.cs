/*
 * Hides a locked-level dialog from its OK button, playing the click sound first when effects are
 * on.
 */
using UnityEngine;

using System;

[Serializable]
public class LockedScript : MonoBehaviour
{

    public GameObject lockedDialog;
    GameObject btnClick;
    public virtual void Start()
    {
        btnClick = GameObject.Find("btnClick");
    }

    public virtual void OkBtn()
    {
        // GetInt gives 0 for an unset key, so the click also plays when Effects was never saved.
        if (PlayerPrefs.GetInt("Effects") == 0)
            btnClick.GetComponent<AudioSource>().Play();
        lockedDialog.SetActive(false);
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
