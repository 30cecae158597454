/*
 * Pulses a point light while idle and holds it at full brightness while an object tagged
 * CanAbsorbShield is inside the trigger, spawning a particle effect on entry. While that object
 * stays inside and the shield script reports it collidable, the power is absorbed: sounds play,
 * "absorb power" is broadcast with this object, an attractor spawns, the robot blinks, and the
 * shield flag is cleared. Leaving the trigger fades the particle and restarts the pulse from zero.
 */
using UnityEngine;

public class SwapAbsorbController : MonoBehaviour
{

	public bool isAbsorbed = false;
	public Transform canAbsorbParticle;
	private Transform particle;
	public Vector3 particleOffset = Vector3.zero;
	public GameObject Attractor;
	private bool bright = false;
	private bool lightUp = false;
	private GameObject lightBase;
	private Light lightObj;
	private GameObject player;
	public GameObject PlayerRobot;
	public Color startingColor = new Color(1f, 1f, 0f);
	private float lightSpeed = 0.25f;
	private float maxIntensity = 0.3f;
	private GameObject ShieldWeapon;
	private ActivateShield ActivateShieldScript;

	// Use this for initialization
	void Start()
	{
		renderer.material.color = startingColor;

		//fetch the light component
		lightBase = transform.GetChild(2).gameObject;
		lightObj = lightBase.GetComponent<Light>();
		lightObj.intensity = 1f;
		player = GameObject.Find("Player");
		PlayerRobot = player.transform.FindChild("Robot1").gameObject;
		ShieldWeapon = GameObject.Find("ShieldWeapon");
		ActivateShieldScript = ShieldWeapon.GetComponent<ActivateShield>();
	}
	
	// Update is called once per frame
	void Update()
	{
		//START: this code animates the yellow light source
		if (lightUp == true)
		{   
		    lightObj.intensity = 1f ;
		}
		else if (bright == true)
		{
			// The rise is 0.25 per second, so going from 0 to the 0.3 cap takes 1.2 seconds, and
			// the fall takes the same.
			lightObj.intensity = lightObj.intensity + lightSpeed * Time.deltaTime;
			if (lightObj.intensity >= maxIntensity)
			{
				lightObj.intensity = maxIntensity;
				bright = false;
			}
		}
		else if (bright == false)
		{
			lightObj.intensity = lightObj.intensity - lightSpeed * Time.deltaTime;
			if (lightObj.intensity <= 0f)
			{
				lightObj.intensity = 0f;
				bright = true;
			}
		}
		//END
	}

	void OnTriggerStay(Collider other)
	{
		if (other.tag == "CanAbsorbShield")
		{
			if(ActivateShieldScript.IsCollidable)
			{
				// The integer overload excludes the upper bound, so this yields 0 or 1, picking
				// either sound with even odds.
				if (Random.Range(0, 2) == 0)
				{
					player.GetComponent<PlayerSoundSource>().PlayCompleteSFX(0f);
				}
				else
				{
					player.GetComponent<PlayerSoundSource>().PlayComplete2SFX(0f);
				}
				isAbsorbed = true;
				Messenger.Broadcast<GameObject>("absorb power", gameObject);
				//instantiate the magnetic attractor
				Instantiate(Attractor, transform.position, Quaternion.identity);
				iTweenEvent.GetEvent(PlayerRobot, "PlayerBlinkOut").Play();
				iTweenEvent.GetEvent(PlayerRobot, "PlayerBlinkIn").Play();
				// Clearing the flag stops OnTriggerStay from absorbing again on every physics step
				// while the shield stays inside.
				ActivateShieldScript.IsCollidable = false;
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "CanAbsorbShield")
		{
			GetComponent<PowerSoundSource>().PlayInRange();
			particle = Instantiate(canAbsorbParticle, transform.position + particleOffset, canAbsorbParticle.transform.rotation) as Transform;
			lightUp = true;
		}

	}

	void OnTriggerExit(Collider other)
	{
		if (other.tag == "CanAbsorbShield")
		{
			// particle is assigned only in OnTriggerEnter, so an exit relies on a matching earlier
			// entry.
			particle.gameObject.BroadcastMessage("FadeOut", "CanAbsorb");
			lightUp = false;
			bright = true;
			// Dropping to zero with bright set makes the pulse ramp up from dark.
			lightObj.intensity = 0f;
		}
	}

}
