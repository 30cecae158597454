/*
 * Fades the object's alpha back and forth, first to the inspector targetAlpha on the opening
 * frame, then alternating between 0 and 1 each time delay seconds pass.
 */
using UnityEngine;
//This script changes the transparency of the GameObject depending on the coponent it is attached to
public class MyItweenFader : MonoBehaviour
{
    private bool toggle = true;
    private bool start = true;
    private float timer = 0;

    public float targetAlpha;
    public bool byCondition;
    public float delay;
    public float animationTime;

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (start)
        {
            Fade();
            start = false;
        }

        if(timer > delay)
        {
            Fade();
        }
    }

    void Fade()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", targetAlpha, "time", animationTime));
        // Toggle starts true, so after the first fade the targets run 0, then 1, then 0, and so
        // on.
        targetAlpha = (toggle) ? 0 : 1;
        toggle = !toggle;
        timer = 0;
    }
}
