/*
 * Runs an endless cycle through iTween callbacks: fade in, move by dir, fade out, snap back to the
 * start position, and fade in again.
 */
using UnityEngine;
//This script move the gameobject by certain amount and fades it back to 0 once its reached certain point and then resets the position of the gameobject to the starting position
public class MyItweenTransFade : MonoBehaviour
{
    public Vector3 dir;
    
    public float fadeTime;
    public float transTime;

    Vector3 initialPos;
    // Use this for initialization
    void Start()
    {
        // The world position is captured before any tween runs, so every ResetPos returns to where
        // the object began instead of letting MoveBy offsets pile up.
        initialPos = gameObject.transform.position;
        FadeIn();
    }

    void FadeIn()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", fadeTime, "oncomplete", "MoveBy", "oncompletetarget", gameObject));
    }

    void FadeOut()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", fadeTime, "oncomplete", "ResetPos", "oncompletetarget", gameObject));
    }

    void ResetPos()
    {
        gameObject.transform.position = initialPos;
        FadeIn();
    }

    void MoveBy()
    {
        iTween.MoveBy(gameObject, iTween.Hash("x", dir.x, "y", dir.y, "z", dir.z, "time", transTime, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "FadeOut", "oncompletetarget", gameObject));
    }
}
