/*
 * Tweens the object's scale to amount over time with ease-out; nothing starts on its own, so
 * another script must call Scale.
 */
using UnityEngine;
//This script scale the gameobject to the amount given with the animation time given
public class MyItweenScale : MonoBehaviour
{
    public Vector3 amount;
    public float time;
    // Use this for initialization
    void Start()
    {

    }

    public void Scale()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time, "easetype", iTween.EaseType.easeOutQuad));
    }
}
