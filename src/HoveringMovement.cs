/*
 * Bobs the object's local Y between 0 and amount, with each rise or fall taking one second
 * whatever amount is.
 */
using UnityEngine;

public class HoveringMovement : MonoBehaviour {
	public float amount = 0.1f;
	
	void Start () {
	
	}
	
	void Update () {

		transform.localPosition = new Vector3(transform.localPosition.x, Mathf.PingPong(Time.time*amount, amount), transform.localPosition.z);

	}

}
