/*
 * Drops a particle streak from a random spot above the scene. Each time the stopwatch runs out, it
 * re-arms for 0.1 to 0.2 seconds, sets a down-left velocity and plays. Below y = -100 it stops and
 * returns, at rest, to a new random spot.
 */
using UnityEngine;

[RequireComponent(typeof(MyStopWatch))]
public class ShootingStar : MonoBehaviour {

	ParticleSystem shootingStar;
	MyStopWatch timer;

	public float settime;
	// Use this for initialization
	void Start () {
		shootingStar = GetComponent<ParticleSystem>();
		timer = GetComponent<MyStopWatch>();

		timer.SetTimer(settime);

		transform.position = new Vector3(-30+Random.Range(0,230),100,70+Random.Range(0,300));
		rigidbody.velocity = Vector3.zero;
	}

	void Update()
	{
		timer.Run();
		if(timer.IsUp())
		{
			timer.Reset();
			timer.SetTimer(Random.Range(0.1f,0.2f));
			rigidbody.velocity = new Vector3(-195+Random.Range(0,10),-200,0);
			shootingStar.Play();
		}

		if(transform.position.y <= -100)
		{
			shootingStar.Stop();
			transform.position = new Vector3(-30+Random.Range(0,230),100,70+Random.Range(0,300));
			rigidbody.velocity = Vector3.zero;
		}
	}
}
