/*
 * Each frame casts a ray from the camera through the cursor, shifted by the gamepad offset, to
 * find the object under the pointer. It then linecasts from this object to that target. A hit on a
 * GroundWall-tagged object marks line of sight as blocked and clears currentThinMan. The "use
 * power" message locks the current target into selectedThinMan until "use power mouse up" clears
 * it. RayCastSuccess runs the same line-of-sight test against any object and overwrites the shared
 * playerHit, playerObjectHit and isPlayerBlocked fields.
 */
using UnityEngine;
using InControl;

public class RaycastController : MonoBehaviour {
	
	public Ray mouseRay;
	public RaycastHit mouseHit;
    public GameObject mouseObjectHit;
    public RaycastHit playerHit;
    public GameObject playerObjectHit;
    public bool isPlayerBlocked;
    public LayerMask mouseCollisionLayers = -1;
    public LayerMask playerCollisionLayers = -1;
    public GameObject currentThinMan;
    public GameObject selectedThinMan;

	void Start () 
	{
		// These registrations are matched by the removals in OnDestroy.
		Messenger.AddListener<GameObject> ("use power", OnUsePower);
		Messenger.AddListener<GameObject> ("use power mouse up", OnUsePowerMouseUp);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<GameObject> ("use power", OnUsePower);
		Messenger.RemoveListener<GameObject> ("use power mouse up", OnUsePowerMouseUp);
	}

	void Update () 
	{
		mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition + GetComponent<XboxController>().GetOffSet());

        // The bool result is ignored; the check below relies on mouseHit.transform being null when
        // nothing was hit.
        Physics.Raycast(mouseRay, out mouseHit, Mathf.Infinity, mouseCollisionLayers);
        if(mouseHit.transform)
        {
            mouseObjectHit = mouseHit.transform.gameObject;
        }
        else
        {
            mouseObjectHit = null;
        }
        if(mouseObjectHit)
        {
            Physics.Linecast(transform.position, mouseObjectHit.transform.position, out playerHit,playerCollisionLayers);

            if (playerHit.transform)
            {
                playerObjectHit = playerHit.transform.gameObject;
            }
            else
            {
                playerObjectHit = null;
            }
        }
        else
        {
            playerObjectHit = null;
        }

        // Only GroundWall blocks the view; a hit on any other tag, including the target itself,
        // leaves the line clear.
        if(playerObjectHit && playerObjectHit.CompareTag("GroundWall"))
        {
            isPlayerBlocked = true;
        }
        else
        {
            isPlayerBlocked = false;
        }

        if(!isPlayerBlocked)
        {
            if (mouseObjectHit)
            {
                currentThinMan = mouseObjectHit;
            }
            else
            {
                currentThinMan = null;
            }
        }
        else
        {
            currentThinMan = null;
        }


	}

	void OnUsePower( GameObject obj )
	{
        // Only the first press picks a target; later presses keep the existing selection until
        // mouse up.
        if(currentThinMan && !selectedThinMan)
        {
            selectedThinMan = currentThinMan;
        }
	}

	void OnUsePowerMouseUp( GameObject obj )
	{
        selectedThinMan = null;
	}

	public bool RayCastSuccess(GameObject obj) 
	{
		// Writes the same shared fields Update uses, so callers see them overwritten until the
		// next frame.
		Physics.Linecast(transform.position, obj.transform.position, out playerHit,playerCollisionLayers);

		if (playerHit.transform) 
		{
			playerObjectHit = playerHit.transform.gameObject;
		}
		else 
		{
			playerObjectHit = null;
		}

		if(playerObjectHit && playerObjectHit.CompareTag("GroundWall"))
		{
			isPlayerBlocked = true;
		}
		else
		{
			isPlayerBlocked = false;
		}

		if(!isPlayerBlocked)
		{
			return true;
		}
		
		return false;
	}
}
