/*
 * Each frame, this reads what the Player's PlayerMessenger has absorbed and sets the outline
 * colour on the second child of this object's parent to match that object's absorb controller;
 * with nothing absorbed, it sets this object's particle start colour to white instead.
 */
using UnityEngine;

public class ThinManAuraColor : MonoBehaviour {
	
	PlayerMessenger playerMsgr = null;

	
	void Start () 
	{
		GameObject player = GameObject.Find("Player");
		if(player != null)
		{
			playerMsgr = player.GetComponent<PlayerMessenger>();
			if(playerMsgr == null)
			{
				DebugUtility.Assert(DebugUtility.ComponentError("PlayerMessenger"), gameObject);
			}
		}
		else
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
		}
	}
	
	void Update () {
		// The checks are not exclusive: if several components are present, the last matching one
		// sets the final colour, so AbsorbableColor overrides to white.
		if(playerMsgr.absorbedObject)
		{
			if(playerMsgr.absorbedObject.GetComponent<AttractAbsorbController>())
			{
				transform.parent.GetChild(1).renderer.material.SetColor("_OutlineColor", Color.red);
			}
			
			if(playerMsgr.absorbedObject.GetComponent<RepelAbsorbController>())
			{
				transform.parent.GetChild(1).renderer.material.SetColor("_OutlineColor", Color.blue);
			}
			
			if(playerMsgr.absorbedObject.GetComponent<SwapAbsorbController>())
			{
				transform.parent.GetChild(1).renderer.material.SetColor("_OutlineColor", new Color32(190, 35, 232, 255));
			}

			if(playerMsgr.absorbedObject.GetComponent<JumpAbsorbController>())
			{
				transform.parent.GetChild(1).renderer.material.SetColor("_OutlineColor", Color.white);
			}
			
			if(playerMsgr.absorbedObject.GetComponent<AbsorbableColor>())
			{
				transform.parent.GetChild(1).renderer.material.SetColor("_OutlineColor", Color.white);
			}
		}
		else
		{
			particleSystem.startColor = Color.white;
		}
		
		
	}
}
