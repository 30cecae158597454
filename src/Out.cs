/*
 * Returns a fixed far-away point for parking objects out of view.
 */
using UnityEngine;
//This class returns a position that is off the screen.

public class Out : MonoBehaviour
{
    public static Vector3 outOfBounce()
    {
        return new Vector3(9999, 9999, 9999); 
    }
}
