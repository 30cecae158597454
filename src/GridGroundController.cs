/*
 * Disables the object's BoxCollider on Awake and sets the first material to white at alpha 25 of
 * 255. It also lowers greenColor by colorStep each time subtracting 3 still leaves the height
 * above zero: at height 7 the loop passes 4 and 1, giving 135.
 */
using UnityEngine;

public class GridGroundController : MonoBehaviour {

    float height;

    byte redColor = 255;
    byte greenColor = 255;
    byte colorStep = 60;

    void Awake()
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();

        if (boxCollider != null)
        {
            boxCollider.enabled = false;
        }

        height = transform.position.y;

        Material[] materials = GetComponent<MeshRenderer>().materials;

        if (height > 0)
        {
            while (height > 0)
            {
                height = height - 3;

                if (height > 0)
                {
                    greenColor = (byte)(greenColor - colorStep);
                }
            }
        }
        else if (height < 0)
        {
            while (height > 0)
            {
                height = height + 3;

                if (height < 0)
                {
                    redColor = (byte)(redColor - colorStep);
                }
            }

        }

        materials[0].color = new Color32(255, 255, 255, 25);
    }

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
