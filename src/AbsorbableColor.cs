/*
 * Lets the player borrow a green color from this object and shows it with a sphere that follows
 * the player. Start subscribes to the "use power" messages and parks a cloned sphere at
 * Out.outOfBounce(). OnUsePower fades the sphere in and sets the player's color. Update then moves
 * the sphere with the player, fades it out once the power is released, and parks it again. Trigger
 * events broadcast "absorb power" when a Shield touches the object, and light a point light while
 * a CanAbsorbShield is in range; OnDestroy removes the listeners Start added.
 */
using UnityEngine;
using System.Collections;

public class AbsorbableColor : MonoBehaviour {


	public	bool		isAbsorbed;
			GameObject	Player;
			PlayerColor	playerColorScript;
	public	Transform	ColorSphere;
			Transform	clone;
			/// <summary>
			/// Seconds the power has been active; reset when the fade-out begins and again when the
			/// sphere is parked.
			/// </summary>
			float		timer;
	public	float		fadeInOutTimerLimit;
			bool		isUsingPower;
			bool		fadingOff;
	private bool 		isHodingOnUsePower;
	/// <summary>
	/// Counts the fade-out; when it passes fadeInOutTimerLimit the sphere is parked and the power
	/// ends.
	/// </summary>
	private float		waitFadeOffTimer;
	public	Transform	canAbsorbParticle;
			Transform 	particle;
	public	Vector3		particleOffset;

	public 	GameObject	Attractor;
			string 		green = "green";
			string		blank = "blank";

	#region Point Light Component Variables
	GameObject lightGameObject;
	Light lightObj;

	float lightSpeed = 0.25f;
	float maxIntensity = 0.3f;

	bool bright;
	bool lightUp;
	#endregion
	void Start()
	{
		Messenger.AddListener<GameObject>("use power", OnUsePower);
		Messenger.AddListener<GameObject>("use power mouse up", OnUsePowerMouseUp);


		//the Player gameObject in the scene
		Player = GameObject.Find ("Player");
		if(!Player)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
		}
		else
		{
			// player color script
			playerColorScript = Player.GetComponent<PlayerColor>();
		}
		if( !playerColorScript ) { DebugUtility.Assert(DebugUtility.ComponentError("PlayerColor"), gameObject); }
		
		clone = Instantiate(ColorSphere, transform.position, transform.rotation) as Transform;
		clone.transform.position = Out.outOfBounce();

		//PointLight Component Stuff
		lightGameObject = transform.GetChild(4).gameObject;
		lightObj =  lightGameObject.GetComponent<Light>();
		lightObj.intensity = 1;
	}

	void OnDestroy()
	{
		Messenger.RemoveListener<GameObject>("use power", OnUsePower);
		Messenger.RemoveListener<GameObject>("use power mouse up", OnUsePowerMouseUp);


	}

	void Update()
	{

		if(isUsingPower)
		{
			clone.transform.position = Player.transform.position;

			//then start to accumulate the time
			timer += Time.deltaTime;
			
		}


		// With fadeInOutTimerLimit 1, a released power starts fading once timer passes 1.5 s;
		// while the button is held the timer keeps growing and no fade starts.
		if (timer > fadeInOutTimerLimit + 0.5f)//because need to wait the fade away
		{
			if (!isHodingOnUsePower)
			{
				SoundManager.instance.PlaySFX (SFXType.DEACTIVATECOLOR, transform.position);
				StartCoroutine (FadeTo (0f, fadeInOutTimerLimit));
				print ("Fading out");
				fadingOff = true;
				timer = 0f;
			}
		}

		if (fadingOff)
		{
			waitFadeOffTimer += Time.deltaTime;
		}
		// Waiting a full fadeInOutTimerLimit lets the FadeTo coroutine finish before the sphere is
		// moved away.
		if (waitFadeOffTimer > fadeInOutTimerLimit)
		{
			clone.transform.position = Out.outOfBounce();

			fadingOff = false;
			waitFadeOffTimer = 0;
			timer = 0f;

			isUsingPower = false; 

		}


		#region Point Light Stuff
		if (lightUp) {//Absorb can be used
			lightObj.intensity = 1.0f;
		} else {
			// Out of range the light pulses between 0 and maxIntensity; at 0.25 per second one
			// rise from 0 to 0.3 takes 1.2 s. Start sets it to 1 and bright starts false, so the
			// first dim takes 4 s.
			if (bright) {
				lightObj.intensity += lightSpeed * Time.deltaTime;
				if (lightObj.intensity >= maxIntensity) {//Light intensity boundaries
					lightObj.intensity = maxIntensity;
					bright = false;//Start to dim.
				}
			} else {
				lightObj.intensity -= lightSpeed * Time.deltaTime;
				if (lightObj.intensity <= 0) {//Light intensity boundaries
					lightObj.intensity = 0;
					bright = true;//Start to brighten.
				}
			}
		}
		#endregion
	}

	#region Absorb Methods and Actions

	/// <summary>
	/// Blends the clone's alpha from its current value toward alpha_value over about alpha_time
	/// seconds, one step per frame, leaving RGB unchanged.
	/// </summary>
	System.Collections.IEnumerator FadeTo(float alpha_value, float alpha_time) 
	{
		float alpha = clone.renderer.material.color.a;
		for (float t = 0.0f; t < 1.0f; t += Time.deltaTime/alpha_time) 
		{
			Color newColor = new Color(clone.renderer.material.color.r, clone.renderer.material.color.g, clone.renderer.material.color.b, Mathf.Lerp(alpha, alpha_value, t));
			clone.renderer.material.color = newColor;
			yield return null;
		}
	}

	#endregion

	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Shield")
		{
			SoundManager.instance.PlaySFX(SFXType.ABSORBSUCCESS, transform.position);
			SoundManager.instance.PlaySFX(SFXType.ABSORBSUCCESS2, transform.position);
			isAbsorbed = true;
			Messenger.Broadcast<GameObject>("absorb power", gameObject);
			Instantiate(Attractor, transform.position, Quaternion.identity);
		}

		if (other.tag == "CanAbsorbShield")
		{
			particle = Instantiate(canAbsorbParticle, transform.position + particleOffset, canAbsorbParticle.transform.rotation) as Transform;
			lightUp = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "CanAbsorbShield")
		{
			SoundManager.instance.PlaySFX(SFXType.WITHINRANGEDEACTIVATE, transform.position);
			particle.gameObject.BroadcastMessage("FadeOut", "CanAbsorb");
			lightUp = false;
            bright = true;
            lightObj.intensity = 0;
		}
	}

	void OnUsePower(GameObject obj)
	{
		
		// Every listener receives the broadcast, so only the object named in the message reacts.
		if (obj == gameObject)
		{
			isHodingOnUsePower = true;
			playerColorScript.currentColor = green;
			// Pressing again while already active only refreshes the held flag, so the fade-in and
			// sound play once per activation.
			if (!isUsingPower)
			{
				SoundManager.instance.PlaySFX(SFXType.ACTIVATECOLOR, transform.position);
				StartCoroutine(FadeTo(0.5f, fadeInOutTimerLimit));
				isUsingPower = true;
			}
		}
	}

	void OnUsePowerMouseUp(GameObject obj)
	{
		if(obj == gameObject)
		{
			isHodingOnUsePower = false;
			playerColorScript.currentColor = blank;
		}
	}
}
