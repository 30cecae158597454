/*
 * Shared tolerance constant and static point-to-point distance helpers.
 */
using UnityEngine;

public class Helper : MonoBehaviour
{

    public const float Epsilon = 0.001f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Squared distance skips the square root; from (0,0,0) to (3,4,0) this returns 25 where GetMag
    /// returns 5.
    /// </summary>
    public static float GetSQRMag(Vector3 start, Vector3 dist)
    {
        return (dist - start).sqrMagnitude;
    }

    public static float GetMag(Vector3 start, Vector3 dist)
    {
        return (dist - start).magnitude;
    }
}
