/*
 * Moves myObject, which need not be this object, by dir and back forever in a ping-pong loop,
 * starting after delay seconds with an overshooting ease.
 */
using UnityEngine;
//This script move the target game object to the given position with the amount gievn
public class MyItweenTranslate : MonoBehaviour
{
    public Vector3 dir;

    public float delay;

    public GameObject myObject;
    public float animationTime;
    // Use this for initialization
    void Start()
    {
        iTween.MoveBy(myObject, iTween.Hash("x", dir.x, "y", dir.y, "z", dir.z, "time", animationTime, "delay", delay, "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.pingPong));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
