/*
 * Hands its color to the player when its particles hit a Shield-tagged object: OnParticleCollision
 * writes OrbColor into the player's PlayerColor.currentColor and destroys the orb, so each orb
 * gives its color once. Start finds the player and its PlayerColor beforehand.
 */
using UnityEngine;

public class ColorOrbCheckCol : MonoBehaviour {

	public string				OrbColor;

	PlayerColor					playerColorScript;
	GameObject					player;


	ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[16];

	void Start()
	{
		player = GameObject.Find ("Player");
		if( !player) { DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject); }
		playerColorScript = player.GetComponent<PlayerColor>();
		if(!playerColorScript) { DebugUtility.Assert(DebugUtility.ComponentError("PlayerColor"), gameObject); return; }
	}


	void OnParticleCollision(GameObject col)
	{
		int safeLength = particleSystem.safeCollisionEventSize;
		
		if(collisionEvents.Length < safeLength)
			collisionEvents = new ParticleSystem.CollisionEvent[safeLength];

		if(col.gameObject.tag == "Shield")
		{
			playerColorScript.currentColor = OrbColor;
			print ("Player now holds " + playerColorScript.currentColor);

			Destroy(this.gameObject);
		}

	}
}
