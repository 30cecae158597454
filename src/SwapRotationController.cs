using UnityEngine;


public class SwapRotationController : MonoBehaviour {

	private const int rotationSpeed = 100;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Turns 100 degrees per second regardless of frame rate.
		transform.Rotate(Vector3.left, Time.deltaTime * rotationSpeed);
	}
}
