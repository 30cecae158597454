/*
 * Flies a rigidbody at constant forward speed, turning at most angle degrees per frame toward the
 * Player, shrinking its first child each frame and destroying itself on touching the Player tag.
 */
using UnityEngine;

public class ColorEffect : MonoBehaviour 
{
	public Transform target;
	public float speed = 5.0f;
	public int angle = 20;
	private float size = 1.0f;
	public float sizeDiff = 0.01f;

	// Use this for initialization
	void Start () 
	{
		target = GameObject.Find("Player").transform;
		
		if(target == null)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		rigidbody.velocity = transform.forward * speed;
		
		// This aims at the player's own position, without the 2-unit raise, and the child is only
		// scaled, not spun.
		Quaternion lookAngle = Quaternion.LookRotation(target.position - transform.position,
			transform.up);
		rigidbody.MoveRotation(Quaternion.RotateTowards(transform.rotation, lookAngle, angle));
		
		transform.GetChild(0).localScale = new Vector3(size, size, size);
		
		size -= sizeDiff;
		
		if(size < 0.0f)
		{
			size = 0.0f;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			Destroy(gameObject);
		}
	}
}
