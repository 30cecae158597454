/*
 * Plays the closing text sequence. Awake finds the EndingText object, fills a list of eight lines,
 * hides the cursor unless a controller is in use, and marks the game completed. The Start
 * coroutine then shows each line with a fade-in and a fade-out, then loads the main menu.
 * Meanwhile Update lets Cancel jump straight to the menu.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LastSceneController : MonoBehaviour 
{

    GameObject endingText;
    Animator endingTextAnimator;
    Text endingTextUIText;

    float fadeInTime = 2.5f;
    float fadeOutTime = 2.5f;

    List<string> endingTextList = new List<string>();

	void Awake () 
    {
        endingText = GameObject.Find("EndingText");
        endingTextAnimator = endingText.GetComponent<Animator>();
        endingTextUIText = endingText.GetComponent<Text>();

        PopulateEndingTextList();

		if (!LoadingScreenController.isUsingController)
		{
			Screen.showCursor = false;
			Screen.lockCursor = true;
		}

		LevelManager.isGameCompleted = true;
	}

    IEnumerator Start()
    {
        SoundManager.instance.PlayBGM(BGMType.END, true);
        int i = 0;

        while ( i < endingTextList.Count )
        {
            endingTextUIText.text = endingTextList[i];

            // The fifth line fades in and out in one second each, while every other line takes 2.5
            // seconds each way, so the full run lasts 7 × 5 + 2 = 37 seconds.
            if (i == 4)
            {
                fadeInTime = 1f;
                fadeOutTime = 1f;
            }


            else
            {
                fadeInTime = 2.5f;
                fadeOutTime = 2.5f;
            }

            if (i == 3)
            {
                // The fourth line gets a larger maximum text size of 100 instead of 40.
                endingTextUIText.resizeTextMaxSize = 100;
            }
            else
            {
                endingTextUIText.resizeTextMaxSize = 40;
            }

            endingTextAnimator.Play("EndingTextFadeIn");

            // Play only switches the animator state, so these waits are what hold each line on
            // screen for its fade.
            yield return new WaitForSeconds(fadeInTime);

            endingTextAnimator.Play("EndingTextFadeOut");

            yield return new WaitForSeconds(fadeOutTime);
            i++;
        }

		if(!LoadingScreenController.isUsingController)
		{
			Screen.showCursor = true;
			Screen.lockCursor = false;
		}

        Application.LoadLevel("MainMenu");
    }

    void Update () 
    {
		// This is written every frame, so the loading screen controller holds "LastScene" as the
		// previous level whenever this scene is left.
		LoadingScreenController.instance.previousLevelName = "LastScene";

		if(Input.GetButton("Cancel"))
		{
			// On this path the cursor is restored whether or not a controller is in use.
			Screen.showCursor = true;
			Screen.lockCursor = false;

			Application.LoadLevel("MainMenu");
		}
	}

    void PopulateEndingTextList()
    {
        endingTextList.Add("One day you will forget the sound");
        endingTextList.Add("One day you will forget the effect ");
        endingTextList.Add("but you will never forget you once played a game named");
        endingTextList.Add("ABSORB");
        endingTextList.Add("Just like");
        endingTextList.Add("One day I will forget your voice");
        endingTextList.Add("One day I will forget your face ");
        endingTextList.Add("but I will never forget I once loved a girl named");
    }
}
