/*
 * While a Player-tagged collider stays inside this trigger, the object named Player is parented to
 * this transform so it moves with it, and it is unparented on exit.
 */
using UnityEngine;

public class PlayerOnThinManOnPlatform : MonoBehaviour {

	private GameObject player;

	void Start () 
	{
		player = GameObject.Find("Player");
		if(player == null)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
		}
	}
	
	void Update () 
	{
	
	}
	
	void OnTriggerStay (Collider other) 
	{
		if(other.tag == "Player")
		{
			player.transform.parent = this.transform;
		}
    }
	
	void OnTriggerExit (Collider other) 
	{
		if(other.tag == "Player")
		{
			player.transform.parent = null;
		}
    }

}
