/*
 * Acts as a switch that an AIObject-tagged body turns on by resting near its center. Start
 * registers it with every gate in gatesList, whose GateController then counts it. Update measures
 * the horizontal distance to the last such body; after any collision exit, it turns the switch off
 * once that distance exceeds distanceToFall. The two sound flags make the activate and deactivate
 * sounds play once per change, and Update drives the SwitchLineManager animations.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReceptacleController : MonoBehaviour {

    public int objectsCollided;

    public bool isActivated;

    public float distanceToFall;
    public List<GateController> gatesList;

    bool exitCollision;

    Color initColor;
    public Color activatedColor;

    Collision otherObject;

    float distance;

    public SwitchLineManager switchManager;
    public int minimumToActivate = 1;
    // Use this for initialization
	void Start () {
        initColor = renderer.material.color;


        InitializeSoundVar();
        foreach(GateController g in gatesList)
        {           
                g.switchesList.Add(this);           
        }
	}


    bool canPlaySoundActivate;
    bool canPlaySoundDeActivate;

    void InitializeSoundVar()
    {
        canPlaySoundActivate = true;
        canPlaySoundDeActivate = true;
    }
	// Update is called once per frame
	void Update () {

        if (otherObject != null)
        {
            Vector2 switchPosition = new Vector2(transform.position.x, transform.position.z);
            Vector2 objectPosition = new Vector2(otherObject.transform.position.x, otherObject.transform.position.z);
            // Only x and z count, so height does not matter: a body 0.5 and 0.3 away is about 0.58
            // away, which activates with distanceToFall 1.
            distance = Vector2.Distance(switchPosition, objectPosition);
        }


        if (exitCollision)
        {
            if (distance > distanceToFall)
            {
                renderer.material.color = initColor;

                switchManager.EndAnim();
                isActivated = false;

                canPlaySoundActivate = true;
            }
            else
            {
                switchManager.BeginAnim();
            }
        }

        // The flag is set again only by a new activation in OnCollisionStay, so a switch that is
        // already off stays silent.
        if (exitCollision && !isActivated && canPlaySoundDeActivate)
        {            
            SoundManager.instance.PlaySFX(SFXType.SWITCHDEACTIVATED, transform.position);
            // Gate sounds play at the first gate in gatesList.
            SoundManager.instance.PlaySFX(SFXType.GATECLOSE, gatesList[0].transform.position);

            canPlaySoundDeActivate = false;
        }


        if (isActivated && canPlaySoundActivate)
        {
            SoundManager.instance.PlaySFX(SFXType.SWITCHACTIVATED, transform.position);
            SoundManager.instance.PlaySFX(SFXType.GATEOPEN, gatesList[0].transform.position);

            switchManager.BeginAnim();
            canPlaySoundActivate = false;
        }


	}





    void OnCollisionEnter(Collision other)
    {

        if (other.collider.tag == "AIObject")
        {
            otherObject = other;
           
        }
    }


    void OnCollisionStay(Collision other)
    {
        if (other.collider.tag == "AIObject")
        {

           
            // Uses the distance Update computed, so a body counts as on the switch only once it is
            // within distanceToFall.
            if (distance < distanceToFall)
            {
              



                exitCollision = false;

                renderer.material.color = activatedColor;
                isActivated = true;
                canPlaySoundDeActivate = true;
            }

        }


    }


    void OnCollisionExit (Collision other)
    {

      

        // A collision of any tag ending starts the distance check in Update.
        exitCollision = true;
       
    }
}
