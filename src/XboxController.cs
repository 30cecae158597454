using UnityEngine;

/// <summary>
/// On the Player: the offset added to the mouse position. It stays zero without a pad and is
/// moved by the right stick when a pad is in use.
/// </summary>
public class XboxController : MonoBehaviour {

	public float cursorSpeed = 500.0f; // Pixels per second at full tilt

	Vector3 offset;

	// Update is called once per frame
	void Update () {
		if(!LoadingScreenController.isUsingController)
		{
			offset = Vector3.zero;
			return;
		}

		// The stick's y axis reads negative when pushed up, as RotatePlayerController's
		// RotateToController also assumes.
		offset += new Vector3(Input.GetAxis("Mouse X"), -Input.GetAxis("Mouse Y"), 0) * cursorSpeed * Time.deltaTime;
	}

	public Vector3 GetOffSet()
	{
		return offset;
	}
}
