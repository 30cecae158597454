/*
 * Marks an object as absorbed when the shield touches its trigger and announces it on the absorb
 * power event; it then reacts to use power events only when they carry its own GameObject.
 */
using UnityEngine;

public class AbsorbController : MonoBehaviour
{
    public bool isAbsorbed = false;

    // Use this for initialization
    void Start()
    {
        Messenger.AddListener<GameObject>("use power", OnUsePower);
        Messenger.AddListener<GameObject>("use power mouse up", OnUsePowerMouseUp);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener<GameObject>("use power", OnUsePower);
        Messenger.RemoveListener<GameObject>("use power mouse up", OnUsePowerMouseUp);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == Tags.shield)
        {
            isAbsorbed = true;
            Messenger.Broadcast<GameObject>("absorb power", gameObject);
        }
    }

    void OnUsePower(GameObject obj)
    {
        // Every instance hears each broadcast, so this check keeps other absorbable objects from
        // reacting.
        if(obj == gameObject)
        {
            Debug.Log("Power Used: " + gameObject.name);
        }
    }

    void OnUsePowerMouseUp(GameObject obj)
    {
        if (obj == gameObject)
        {
            Debug.Log("Power Used Mouse Up: " + gameObject.name);
        }
    }
}
