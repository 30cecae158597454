/*
 * Runs a jump pickup that the player's shield can absorb. Start finds the Player and its Robot1
 * child, takes the required MyStopWatch as a cooldown timer, adds a second stopwatch for the
 * absorbed period, takes the light at the parent's child index 1 and the shield script, and
 * subscribes to the Messenger's use power events. Update eases the scale toward targetScale, runs
 * whichever stopwatch matches isAbsorbed and pulses the light between 0 and 0.3. A use power
 * broadcast naming this object sets the RotatePlayerController's jumping flag when its character
 * controller is grounded.
 */
using UnityEngine;

[RequireComponent(typeof(MyStopWatch))]
public class JumpAbsorbController : MonoBehaviour {
	
	public float speed = 10.0f;
	public float cooldown = 1.0f;
	public float reset = 5.0f;
	private const int scaleSize = 2;
	private const int defaultScaleSize = 1;
	private const int scaleSpeed = 2;
	
	public bool isAbsorbed = false;
	
	private GameObject player;
	
	private MyStopWatch timer;
	
	private MyStopWatch activeTimer;
	
	private Vector3 targetScale;
	
	public Transform canAbsorbParticle;
	
	private Transform particle;
	
	public Vector3 particleOffset;
	
	public GameObject Attractor;
	
	private float lightSpeed = 0.25f;
	
	private bool bright = false;
	
	private float maxIntensity = 0.3f;
	
	private bool lightUp = false;
	
	private GameObject lightBase;
	
	private Light lightObj;
	
	public GameObject PlayerRobot;

	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find("Player");
		
		PlayerRobot = player.transform.FindChild("Robot1").gameObject;
		
		if(!player)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
		}
		
		timer = GetComponent<MyStopWatch>();
		
		if(timer == null)
		{
			DebugUtility.Assert(DebugUtility.ComponentError("MyStopWatch"), gameObject);
		}
		else
		{
			// The stopwatch from RequireComponent carries the cooldown length.
			timer.SetTimer(cooldown);
		}
		
		// The absorbed time runs on a stopwatch of its own, so it does not replace the cooldown.
		activeTimer = gameObject.AddComponent<MyStopWatch>();
		
		if(activeTimer == null)
		{
			DebugUtility.Assert(DebugUtility.ComponentError("MyStopWatch"), gameObject);
		}
		else
		{
			activeTimer.SetTimer(reset);
		}
		
		targetScale = transform.localScale;
		
		Messenger.AddListener<GameObject>("use power", OnUsePower);
		Messenger.AddListener<GameObject>("use power mouse up", OnUsePowerMouseUp);
		
		// The light and the particle spawn point both hang off the parent, not this object.
		lightBase = transform.parent.GetChild(1).gameObject;
		lightObj = lightBase.GetComponent<Light>();
		lightObj.intensity = 1;
		
		ShieldWeapon = GameObject.Find("ShieldWeapon");
		ActivateShieldScript = ShieldWeapon.GetComponent<ActivateShield>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Lerping by deltaTime times 2 closes that fraction of the remaining gap each frame, about
		// 3% at 60 fps, so the scale approaches targetScale without a fixed end time.
		transform.localScale = Vector3.Lerp(transform.localScale, targetScale, Time.deltaTime * scaleSpeed);
		
		// When not absorbed, the cooldown stopwatch is reset as soon as it is up; when absorbed,
		// the reset stopwatch runs and, once up, clears isAbsorbed and resets itself, sending the
		// next frame back to the first branch.
		if(!isAbsorbed)
		{
			if(timer.IsUp())
			{
				timer.Reset();
			}
			
			else
			{
				timer.Run();
			}
		}
		else
		{
			if(activeTimer.IsUp())
			{
				isAbsorbed = false;
				
				activeTimer.Reset();
			}
			
			else
			{
				activeTimer.Run();
			}
		
		}
		
		// Below 1 unit per second of speed (squared magnitude under 1) the target Y scale returns
		// to defaultScaleSize, and the lerp above eases it there.
		if(rigidbody.velocity.sqrMagnitude < 1.0f)
		{
			targetScale.y = defaultScaleSize;
		}
		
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
			
			GetComponent<PowerSoundSource>().PlayInRange();
			
			particle = Instantiate(canAbsorbParticle, transform.parent.position + particleOffset, canAbsorbParticle.transform.rotation) as Transform;
			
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
	
	/// <summary>
	/// Every subscribed controller receives every use power broadcast, so the obj == gameObject
	/// check limits the jump to the pickup that was named.
	/// </summary>
	void OnUsePower(GameObject obj)
	{
	    if(obj == gameObject)
		{
			RotatePlayerController controller = 
				player.GetComponent<RotatePlayerController> ();

			if(controller != null)
			{
				if(controller.controller.isGrounded)
				{
					controller.jumping = true;
				}
			}
			else
			{
				DebugUtility.Assert(DebugUtility.ComponentError("RotatePlayerController"), 
					gameObject);
			}
		}
	}
	
	void OnUsePowerMouseUp(GameObject obj)
	{
	    if(obj == gameObject)
		{
		}
	}
	
	void OnDestroy()
	{
		// Removing both listeners keeps the Messenger from calling handlers on a destroyed object;
		// the delegates match those added in Start.
		Messenger.RemoveListener<GameObject>("use power", OnUsePower);
		Messenger.RemoveListener<GameObject>("use power mouse up", OnUsePowerMouseUp);
	}
}
