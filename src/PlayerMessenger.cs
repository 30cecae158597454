/*
 * Relays power input through Messenger events: absorb power records the absorbed object, and input
 * rebroadcasts it as use power or use power mouse up. MessengerHelper survives scene loads and
 * calls Messenger.Cleanup on each one.
 */
using UnityEngine;

//MANAGER

public sealed class MessengerHelper : MonoBehaviour
{
    void Awake() //Zeroth function called when script is used
    {
        DontDestroyOnLoad(gameObject);
    }

    public void OnLevelWasLoaded(int unused)
    {
        Messenger.Cleanup();
    }
}

public class PlayerMessenger : MonoBehaviour
{
    public GameObject absorbedObject;
    bool isUsingPower;
    
    // Use this for initialization
    void Start()
    {
        Messenger.AddListener<GameObject>("absorb power", OnAbsorbPower);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButton(Tags.UsePower) || Input.GetAxis(Tags.UsePower) > Tags.XboxSen) //XBOX CONTROLLER SUPPORT
        {
            isUsingPower = true;
            UsePower();
        }

        // The axis falling to 0.1 or below counts as a release only after a press, so this event
        // is sent once and not on idle frames.
        if (Input.GetButtonUp(Tags.UsePower) || (isUsingPower && Input.GetAxis(Tags.UsePower) <= Tags.XboxSen))
        {
            isUsingPower = false;
            UsePowerMouseUp();
        }
    }

    void OnAbsorbPower(GameObject obj)
    {
        absorbedObject = obj;
    }

    void UsePower()
    {
        Messenger.Broadcast<GameObject>("use power", absorbedObject);
    }

    void UsePowerMouseUp()
    {
        Messenger.Broadcast<GameObject>("use power mouse up", absorbedObject);
    }
}
