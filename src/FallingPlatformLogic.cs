/*
 * Runs a platform that shakes, blinks and falls after the player steps on it, then fades out and
 * respawns. OnTriggerEnter starts a weak vibration, a yellow blink and the timer. FixedUpdate
 * switches to a strong vibration and red blink at half of timeLimitToFall and calls Fall at the
 * full limit. Fall's tween ends in MoveAndFadeOut, whose fade ends in Respawn, which restores
 * position and color and calls Default to reset the flags. Until it falls, the player and
 * AIObject-tagged bodies are parented to it so they ride along.
 */
using UnityEngine;

public class FallingPlatformLogic : MonoBehaviour
{
	const		string				alphaString = "alpha";
	const		string				respawnString = "Respawn";
	const		string				playerString = "Player";

	GameObject						Player;
	bool							startFall;
	public float 					timeLimitToFall;
	float							timer;
	Vector3							initialPos;

	public float				 	vibrateLessMagnitude;
	public float					vibrateMoreMagnitude;
	public Vector3					vibDir;
	bool							hasVibratedMore;

	public float					delay;
	public float 					animationTime;
	float 							initAnimationTime;

	public float					fadeInTime;
	public float					fadeOutTime;

	public Vector3					fallDirection;
	public float					fallTimeLimit;

	
	bool							startFadeTimer;
	float							fadeTimer;

	bool							hasFell;

	public Vector3					afterFallDir;

	bool							changeColorYellow;
	bool							changeColorRed;
	float							t;
	float							t2;
	Color 							initColor;
	public float 					blinkAlphaSlow;
	public float					blinkAnimationTimeSlow;

	public float 					blinkAlphaFast;
	public float 					blinkAnimationTimeFast;

	public SpriteRenderer           targetSpriteRenderer;
	public Color                    targetColor = Color.yellow;
	public float                    tweenDuration = 3.0f;

	void Start()
	{
		Player = GameObject.Find("Player");
		Default();
	}



	void Default()
	{
		// Captured with alpha 0, which Respawn applies before fading back in.
		initColor = gameObject.renderer.material.color;
		initColor.a = 0f;


		t = 0f;
		t2 = 0f;
		changeColorYellow = false;
		changeColorRed = false;


		initialPos = transform.position;
		startFall = false;
		timer = 0f;
		initAnimationTime = animationTime;
		hasVibratedMore = false;
		hasFell = false;
		FadeIn();
	}

	void FixedUpdate()
	{

		if(startFall)
		{
			timer += Time.deltaTime;
		}
		// With timeLimitToFall 4, the red phase starts after 2 s and the fall after 4 s; t and t2
		// are reset so the red blend starts from zero.
		if(timer > timeLimitToFall / 2.0f && !hasVibratedMore)
		{
			Vibrate(vibrateMoreMagnitude);
            t = 0f;
            t2 = 0f;
			changeColorRed = true;
			changeColorYellow = false;
            hasVibratedMore = true;
		}
		if (timer > timeLimitToFall && !hasFell)
		{
			Fall();
			hasFell = true;

		}
		if(changeColorYellow)
		{
			ChangeColorAndBlink(Color.yellow, blinkAnimationTimeSlow, blinkAlphaSlow);
		}
		if(changeColorRed)
		{
			ChangeColorAndBlink(Color.red, blinkAnimationTimeFast, blinkAlphaFast);
		}

	}

	void Fall()
	{
		iTween.MoveBy(gameObject, iTween.Hash("x", fallDirection.x, "y", fallDirection.y,"z", fallDirection.z, "time", fallTimeLimit, "easetype", iTween.EaseType.easeInQuad, "looptype", iTween.LoopType.none, "oncomplete", "MoveAndFadeOut", "oncompletetarget", gameObject));
	}

	void ChangeColorAndBlink(Color targetColor, float duration, float targetAlpha)
	{
		//Make targetColor transparent
        Color blinkColor = targetColor;
        // Alpha ping-pongs between targetAlpha and 1 over a period of twice duration, while the
        // material color eases toward that blink color by t.
        blinkColor.a = Mathf.Lerp(targetAlpha, 1.0f, Mathf.PingPong(Time.time, duration) / duration);

		gameObject.renderer.material.color = Color.Lerp (gameObject.renderer.material.color, 
                                                         blinkColor, t);

		if (t < 1f) {

			// Yellow reaches t = 1 in half of timeLimitToFall, just when the red phase takes over;
			// red takes the whole limit.
			if (changeColorYellow) {
                t += Time.deltaTime /(timeLimitToFall / 2f);
			} 
			else {
				t += Time.deltaTime / timeLimitToFall;
			}
        }
	}
	
	void MoveAndFadeOut()
	{

		Move();
		FadeOut();
	}

	void Move()
	{
		iTween.MoveBy(gameObject, iTween.Hash("x", afterFallDir.x, "y", afterFallDir.y, "z", afterFallDir.z, "time", fadeOutTime, "easetype", iTween.EaseType.easeOutQuad, "looptype", iTween.LoopType.none));
	}

	void Respawn() 
	{		
		transform.position = initialPos;
		animationTime = initAnimationTime;
		gameObject.renderer.material.color = initColor;
		// hasFell is still true here, so this FadeIn returns at once; Default then clears hasFell
		// and calls FadeIn again, which runs.
		FadeIn();
		Default();
	}

	void OnTriggerEnter(Collider other) 
	{
		if(hasFell)
		{
			return;
		}

		if (other.tag == playerString) 
		{
			Vibrate(vibrateLessMagnitude);
			changeColorYellow = true;
			startFall = true;
		}

	}
	void Vibrate(float magnitude)
	{
		if(hasFell)
		{
			return;
		}

		// Ping-pongs along z by vibDir.z; the hasFell check above keeps a fallen platform from
		// starting a new vibration.
		iTween.MoveBy(gameObject, iTween.Hash( "z", vibDir.z, "speed", magnitude , "easetype", iTween.EaseType.easeOutBack, "looptype", iTween.LoopType.pingPong));
	}

	void OnTriggerStay(Collider other)
	{
		if(hasFell)
		{
			return;
		}
		

		if (other.tag == playerString)
		{
			// Parenting makes the player move with the platform while it vibrates; OnTriggerExit
			// undoes it.
			Player.transform.parent = transform;

		}
	}

	void OnCollisionStay(Collision other)
	{
		if(hasFell)
		{
			return;
		}

		if(other.gameObject.tag == "AIObject")
		{
			other.gameObject.transform.parent = transform;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.tag == playerString)
		{
			Player.transform.parent = null;
		}
	}

	void OnCollisionExit(Collision other)
	{
		if(other.gameObject.tag == "AIObject")
		{
			other.gameObject.transform.parent = null;
		}
	}

	void FadeIn()
	{
		if (hasFell) 
		{
			return;
		}
		iTween.FadeTo(gameObject, iTween.Hash(alphaString, 1, "time", fadeInTime));
	}

	void FadeOut()
	{
		// The fade's completion calls Respawn by name, closing the cycle.
		iTween.FadeTo(gameObject, iTween.Hash(alphaString, 0, "time", fadeOutTime, "oncomplete", respawnString, "oncompletetarget", gameObject));
	}
}
