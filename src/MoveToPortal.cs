/*
 * Glides the object to a given position with an iTween ease-out. It first turns off
 * RotatePlayerController, gravity and the current velocity so nothing fights the tween.
 */
using UnityEngine;

public class MoveToPortal : MonoBehaviour {
	public float animationTime;
	GameObject goal;

	// Use this for initialization
	void Start () 
	{
		goal = GameObject.Find("GameLogicPlane");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void Move(Vector3 v)
	{
		GetComponent<RotatePlayerController>().enabled=false;
		gameObject.rigidbody.useGravity=false;
		gameObject.rigidbody.velocity =Vector3.zero;
		iTween.MoveTo(gameObject,iTween.Hash("position",v,"time",animationTime,"easetype",iTween.EaseType.easeOutQuad));
	}
}
