/*
 * Starts an endless linear iTween rotation by amount over time seconds, restarting each loop so
 * the object keeps spinning.
 */
using UnityEngine;

public class MyItweenRotate : MonoBehaviour
{
    public Vector3 amount;
    public float time;
    // Use this for initialization
    void Start()
    {
        Rotate();
    }

    void Rotate()
    {
        iTween.RotateBy(gameObject, iTween.Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }
}
