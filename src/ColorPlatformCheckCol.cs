/*
 * Hurts the player for standing on a platform whose color differs from theirs. Start finds the
 * player's PlayerColor and PlayerHealth and this object's ColorPlatformLogic. While the collider
 * named "PlayerCollider" stays in the trigger, each OnTriggerStay compares the two color strings
 * and, on a mismatch, plays damage sounds and deals playerDamage.
 */
using UnityEngine;


public class ColorPlatformCheckCol : MonoBehaviour
{
	const		string				playerColliderName = "PlayerCollider";
	const		string				colorName = "white";

	ColorPlatformLogic 				colorPlatformLogicScript;
	GameObject 						player;
	PlayerColor				 		playerColorScript;
	PlayerHealth					health;

	float 							playerInitialSpeed;
	float 							reducedSpeed = 5.0f;
	float 							playerDamage = 1.0f;
	
	
	void Start () {
		player = GameObject.Find ("Player");
		if( !player) { DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject); }
		else
		{
			playerColorScript = player.GetComponent<PlayerColor>();
			if(!playerColorScript) { DebugUtility.Assert(DebugUtility.ComponentError("PlayerColor"), gameObject); }

			health = player.GetComponent<PlayerHealth> ();
			if (health == null) { DebugUtility.Assert(DebugUtility.ComponentError("PlayerHealth"), gameObject); }
		}

		colorPlatformLogicScript = GetComponent<ColorPlatformLogic> ();
		if (!colorPlatformLogicScript) { DebugUtility.Assert(DebugUtility.ComponentError("ColorPlatformLogic"), gameObject); return; }


	}

	void OnTriggerStay(Collider col)
	{

		if(col.gameObject.name == playerColliderName)
		{


			// A white platform never hurts, whatever color the player holds.
			if(colorPlatformLogicScript.currentColor == colorName)
			{
				print ("Platform color is white. returned");
				return;
			}

			if (colorPlatformLogicScript.currentColor != playerColorScript.currentColor )
			{



				player.GetComponent<PlayerSoundSource>().PlayDMG1SFX();
				player.GetComponent<PlayerSoundSource>().PlayDMG2SFX();
				
				// Runs on every stay callback, so damage repeats for as long as the mismatch and
				// the contact last.
				health.TakeDamage( playerDamage );
			}

		}
	}

	void OnTriggerExit(Collider col)
	{
		// Stops both damage sounds when any collider leaves, not only the player's.
		player.GetComponent<PlayerSoundSource>().StopDMG1SFX(true);
		player.GetComponent<PlayerSoundSource>().StopDMG2SFX(true);

	}

}
