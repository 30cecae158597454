/*
 * Shows a debug overlay with the frame rate and the name of the object the player has absorbed,
 * read from the PlayerMessenger on the object named Player; F5 switches the overlay on and off.
 */
using UnityEngine;

[RequireComponent(typeof (GUIText))]
public class DisplayText : MonoBehaviour
{
    private GUIText txt;
    private PlayerMessenger playerMsgr;

    public bool isDebugShow = true;

    // Use this for initialization
    void Start()
    {
        txt = GetComponent<GUIText>();
        if (txt == null)
        {
            DebugUtility.Assert(DebugUtility.ComponentError("GUIText"), gameObject);
        }

        GameObject goPlayer = GameObject.Find("Player");
        if (goPlayer != null)
        {
            playerMsgr = goPlayer.GetComponent<PlayerMessenger>();
            if (playerMsgr == null)
            {
                DebugUtility.Assert(DebugUtility.ComponentError("PlayerMessenger"), gameObject);
            }
        }
        else
        {
            DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(isDebugShow)
        {
            if(!playerMsgr.absorbedObject)
            {
                // Frame rate is the inverse of the last frame's duration, so a deltaTime of 0.02
                // seconds shows 50.
                txt.text = "FPS: " + (1 / Time.deltaTime).ToString() + "\nAbsorbed object: None";
            }
            else
            {
                txt.text = "FPS: " + (1 / Time.deltaTime).ToString() + "\nAbsorbed object: " + playerMsgr.absorbedObject.name;
            }
        }
        else
        {
            // Clearing the text every frame keeps the overlay blank while it is hidden.
            txt.text = string.Empty;
        }

        // GetKeyUp fires once on release, so one press of F5 flips the flag once.
        if(Input.GetKeyUp(KeyCode.F5))
        {
            isDebugShow = !isDebugShow;
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            isDebugShow = !isDebugShow;
        }
    }
}
