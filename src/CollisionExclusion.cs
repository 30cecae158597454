/*
 * Makes the physics engine ignore contacts between this object's collider and the collider on
 * targetObject, set once when the object starts.
 */
using UnityEngine;

public class CollisionExclusion : MonoBehaviour
{
    //Object to test the collision against
    public Transform targetObject;
    void Start()
    {
        //Assuming both have colliders that aren't triggers this function will tell them to ignore one another
        Physics.IgnoreCollision(targetObject.GetComponent<Collider>(), GetComponent<Collider>());
    }
}
