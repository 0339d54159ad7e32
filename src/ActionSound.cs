/*
 * Plays the title sound for an object named GameTitle: the first Update starts a coroutine that
 * waits 0.25 seconds and then asks the shared AudioManager to play it.
 */
using UnityEngine;
using System.Collections;

public class ActionSound : MonoBehaviour {

    string targetName;
    private bool mbIsPlaySound;
	// Use this for initialization
	void Start () {
        targetName = gameObject.name;
	}
	
	// Update is called once per frame
	void Update () {
        if(!mbIsPlaySound)
        {
            // The flag is set before the name check, so for any object this block runs only once.
            mbIsPlaySound = true;
            if(targetName == "GameTitle")
            {
                StartCoroutine(GameTitleActionSound());
            }
        }
	}

    IEnumerator GameTitleActionSound()
    {
        yield return new WaitForSeconds(0.25f);
        AudioManager.sharedAudioManager.GameTitleActionSound();
    }
}
