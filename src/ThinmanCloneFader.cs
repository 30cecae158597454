/*
 * Stores its parent's position at start; fadeIn moves the object back there, stops its rigidbody
 * and tweens its alpha to 1 over fadeInTimer, after which ResetAlpha sets alpha back to 0.
 */
using UnityEngine;

public class ThinmanCloneFader : MonoBehaviour {

	private Vector3 startingPosition;
	
	public float fadeInTimer;

	void Start() {
		startingPosition = gameObject.transform.parent.position;
	}
	
	void Update() 
	{
	}
	
	public void fadeIn() 
	{
		transform.position = startingPosition;
		
		if (rigidbody)
		{
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero;
		}
		
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1, "time", fadeInTimer, "oncomplete", "ResetAlpha", "oncompletetarget", gameObject));
	}
	
	private void ResetAlpha()
	{
		Color c = gameObject.renderer.material.color;
		c.a = 0;
		gameObject.renderer.material.color = c;
	}
}
