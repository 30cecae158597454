/*
 * Flies a rigidbody at constant forward speed, turning at most angle degrees per frame toward a
 * point 2 units above the Player, while spinning and shrinking the grandchild at
 * GetChild(0).GetChild(2); it destroys itself on touching the Player tag.
 */
using UnityEngine;

public class RepelEffect : MonoBehaviour 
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
		
		Quaternion lookAngle = Quaternion.LookRotation(target.position - (transform.position - new Vector3(0,2,0)),
			transform.up);
		rigidbody.MoveRotation(Quaternion.RotateTowards(transform.rotation, lookAngle, angle));
		
		transform.GetChild(0).GetChild(2).Rotate(new Vector3(angle,0,0), Space.Self);
		
		transform.GetChild(0).GetChild(2).localScale = new Vector3(size, size, size);
		
		// The shrink is per frame: with sizeDiff 0.01 the scale reaches 0 after 100 frames and is
		// then held at 0.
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
