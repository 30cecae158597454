/*
 * Reset hides the object 9999 units above its spot and starts a timer; once the timer passes
 * spawnDelay, Spawn returns it to where it started, freezes its rigidbody, zeroes its scale and
 * calls MyItweenScale.Scale.
 */
using UnityEngine;

[RequireComponent(typeof(Transform))]
public class ResetPosition : MonoBehaviour {
	
	private Vector3 startingPosition;
	
	public float spawnDelay;
	private float timer;
	private bool startTimer;

	void Start() 
	{
		startingPosition = transform.position;
		startTimer = false;
	}
	
	void Update() 
	{
		if(startTimer) {
			timer += Time.deltaTime;
		}
		
		// With spawnDelay 2, about two seconds of frame time build up before Spawn runs and the
		// timer clears.
		if(timer > spawnDelay) {
			Spawn();
			startTimer = false;
			timer = 0;
		}
		
		// Physics stays off after Spawn until the scale is back to exactly (1,1,1).
		if(gameObject.transform.localScale == Vector3.one && rigidbody) 
		{
			rigidbody.isKinematic = false;
		}
	}
	
	void SpawnParticle() {
		Transform particle = this.transform.FindChild("SpawnParticle");
		particle.GetComponent<ParticleSystem>().Play();
	}

	public void Reset() {
		startTimer = true;
		this.transform.position = new Vector3(this.transform.position.x, this.transform.position.y + 9999, this.transform.position.z);
	}

    void Spawn() {
		SpawnParticle();
		
		if(rigidbody)
		{
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
			rigidbody.isKinematic = true;
		}
		
		transform.position = startingPosition;
		gameObject.transform.localScale = Vector3.zero;
		GetComponent<MyItweenScale>().Scale();
	}
}
