using UnityEngine;

/// <summary>
/// Turns off the collider and sets a faint white material from the height.
/// </summary>
public class GridGroundController : MonoBehaviour {

    float tempY;

    byte redColor = 255;
    byte greenColor = 255;
    byte increase = 60;

    void Awake()
    {
        BoxCollider temp = GetComponent<BoxCollider>();

        if (temp != null)
        {
            temp.enabled = false;
        }

        tempY = transform.position.y;

        Material[] tempMat = GetComponent<MeshRenderer>().materials;

        // Each 3 units above zero takes 60 off the green byte. Example: y = 7 gives two steps, so
        // green ends at 135.
        if (tempY > 0)
        {
            while (tempY > 0)
            {
                tempY = tempY - 3;

                if (tempY > 0)
                {
                    greenColor = (byte)(greenColor - increase);
                }
            }
        }
        else if (tempY < 0)
        {
            while (tempY > 0)
            {
                tempY = tempY + 3;

                if (tempY < 0)
                {
                    redColor = (byte)(redColor - increase);
                }
            }

        }

        // Only this fixed colour is applied; the computed bytes are not used.
        tempMat[0].color = new Color32(255, 255, 255, 25);
    }

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
