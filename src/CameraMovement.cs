using UnityEngine;

/// <summary>
/// On the main camera: keeps its offset from the Player and orbits it with the RotateQ and RotateE
/// axes, the other way round when LevelManager.isInvertedCameraRotation is on.
/// </summary>
public class CameraMovement : MonoBehaviour {

	public float rotationSpeed = 90.0f; // Degrees per second

	GameObject player;
	Vector3 offset;

	// Use this for initialization
	void Start () {
		player = GameObject.Find(RequiredObj.Player);
		if(!player)
		{
			DebugUtility.Assert(DebugUtility.ObjectError(RequiredObj.Player), gameObject);
			return;
		}

		offset = transform.position - player.transform.position;
	}
	
	// Follows after the player has moved this frame
	void LateUpdate () {
		if(!player)
		{
			return;
		}

		// E turns the camera clockwise seen from above, Q the other way.
		float turn = (Input.GetAxis("RotateE") - Input.GetAxis("RotateQ")) * rotationSpeed * Time.deltaTime;

		if(LevelManager.isInvertedCameraRotation)
		{
			turn = -turn;
		}

		Quaternion orbit = Quaternion.AngleAxis(turn, Vector3.up);
		offset = orbit * offset;
		transform.rotation = orbit * transform.rotation;
		transform.position = player.transform.position + offset;
	}
}
