/*
 * When the player enters the trigger, this starts the particle effect and sound only if the effect
 * is idle, and registers this object as the checkpoint on every entry.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class CheckPoint : MonoBehaviour {
	ParticleSystem effect;

	// Use this for initialization
	void Start () {
		// The first child must carry a ParticleSystem; Start takes it from there.
		effect = transform.GetChild(0).GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			if(!effect.isPlaying)
			{
				effect.Play();
				SoundManager.instance.PlaySFX(SFXType.CHECKPOINT,this.transform.position);
			}
			WinLose.instance.SetCheckPoint(this.gameObject);
		}
	}
}
