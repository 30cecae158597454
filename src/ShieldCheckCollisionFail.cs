/*
 * Sets the ShieldWeapon object's ActivateShield.absorbSuccess flag while an Absorbable-tagged
 * collider is inside this trigger, and clears it on exit. The Stay handler re-asserts the flag
 * every physics step, but any single Absorbable leaving clears it even if another remains.
 */
using UnityEngine;

public class ShieldCheckCollisionFail : MonoBehaviour
{
    private ActivateShield ActivateShieldScript;

    GameObject ShieldWeapon;

	// Use this for initialization
	void Start ()
    {
        ShieldWeapon = GameObject.Find("ShieldWeapon");
        ActivateShieldScript = ShieldWeapon.GetComponent<ActivateShield>();
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerStay(Collider other)
    {
        if(other.tag == "Absorbable")
        {
            ActivateShieldScript.absorbSuccess = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Absorbable")
        {
            ActivateShieldScript.absorbSuccess = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.tag == "Absorbable")
        {
            ActivateShieldScript.absorbSuccess = false;
        }
    }
}
