using UnityEngine;

/// <summary>
/// Runs an absorbable repel pickup that the player's shield can take. Start colors the material,
/// takes the Light from child index 1, finds the Player, its Robot1 child and the shield script,
/// and seeds the random generator. The light pulses between 0 and 0.3 until a CanAbsorbShield
/// trigger enters. Entering plays one of three random sounds, spawns a particle and holds the light
/// at 1, and leaving fades the particle and restarts the pulse. OnTriggerStay absorbs the pickup
/// while the shield is collidable.
/// </summary>
public class RepelAbsorbController : MonoBehaviour 
{
	public bool isAbsorbed = false;
	public Transform canAbsorbParticle;
	public Color startingColor = Color.blue;
	private Transform particle;
	public Vector3 particleOffset;
	public GameObject Attractor;
	
	private float lightSpeed = 0.25f;
	private bool bright = false;
	private float maxIntensity = 0.3f;
	
	private bool lightUp = false;
	private GameObject lightBase;
	private Light lightObj;
	
	private GameObject player;
	
	public GameObject PlayerRobot;
	
	// Use this for initialization
	void Start () 
	{
		renderer.material.color = startingColor;
		lightBase = transform.GetChild(1).gameObject;
		lightObj = lightBase.GetComponent<Light>();
		lightObj.intensity = 1;
		player = GameObject.Find("Player");
		PlayerRobot = player.transform.FindChild("Robot1").gameObject;
		ShieldWeapon = GameObject.Find("ShieldWeapon");
		ActivateShieldScript = ShieldWeapon.GetComponent<ActivateShield>();	
		
		// UnityEngine.Random is shared by every script, so this resets its state for all of them,
		// not just for the sound pick below.
		Random.seed = 30;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(lightUp)
		{
			lightObj.intensity = 1;
		}
		else
		{
			if(bright)
			{
				lightObj.intensity += lightSpeed*Time.deltaTime;
				
				if(lightObj.intensity >= maxIntensity)
				{
					lightObj.intensity = maxIntensity;
					bright = !bright;
				}
			}
			else
			{
				lightObj.intensity -= lightSpeed*Time.deltaTime;
				
				if(lightObj.intensity <= 0)
				{
					lightObj.intensity = 0;
					bright = !bright;
				}
			}
		}
		
	}
	
	private GameObject ShieldWeapon;
	private ActivateShield ActivateShieldScript;
	
	void OnTriggerStay(Collider other)
	{
		// OnTriggerStay runs every physics step while overlapping, so clearing IsCollidable at the
		// end keeps this from firing again until the shield is made collidable once more.
		if(other.tag=="CanAbsorbShield" && ActivateShieldScript.IsCollidable)
		{
			if(UnityEngine.Random.Range (0,2) == 0)
			{				
				player.GetComponent<PlayerSoundSource>().PlayCompleteSFX();
			}
			else
			{
				player.GetComponent<PlayerSoundSource>().PlayComplete2SFX();
			}
					
			isAbsorbed = true;
			
			Messenger.Broadcast("absorb power", this.gameObject);
			
			Instantiate(Attractor, transform.position, Quaternion.identity);
			iTweenEvent.GetEvent(PlayerRobot, "PlayerBlinkOut").Play();
			iTweenEvent.GetEvent(PlayerRobot, "PlayerBlinkIn").Play();
			
			ActivateShieldScript.IsCollidable = false;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "CanAbsorbShield")
		{
			RandomSound.PlayRandom3Sound(SFXType.WITHINRANGEACTIVATE1, SFXType.WITHINRANGEACTIVATE2, SFXType.WITHINRANGEACTIVATE3);
			
			particle = Instantiate(canAbsorbParticle, transform.position + particleOffset, canAbsorbParticle.transform.rotation) as Transform;
			
			lightUp = true;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.tag == "CanAbsorbShield")
		{
			particle.gameObject.BroadcastMessage("FadeOut","CanAbsorb");
			lightUp = false;
			// Setting bright and zeroing the intensity restarts the pulse from its low point on
			// the next frame.
			bright = true;
			lightObj.intensity = 0;
		}
	}
}
