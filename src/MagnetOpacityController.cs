/*
 * Fades this renderer in and out in step with the parent's Animator: alpha rises at 5 per second
 * through the first fifth of each loop of the layer-0 state and falls through the last fifth.
 */
using UnityEngine;

public class MagnetOpacityController : MonoBehaviour {
	
	private int animationLayer = 0;
	private Animator animator;
	private float fadeSpeed = 5;
	
	// Use this for initialization
	void Start () 
	{
		animator = transform.parent.GetComponent<Animator>();
	}
	
	void FixedUpdate()
	{
		AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(animationLayer);
		// The remainder keeps only the position within the current loop, so 2.15 becomes 0.15.
		float normalizedTime = state.normalizedTime % 1;
			
		if(normalizedTime > 0.0f && normalizedTime < 0.2f)
		{
			if(renderer.material.color.a < 1.0f)
			{
				renderer.material.color += new Color(0,0,0,fadeSpeed)*Time.deltaTime;
			}
		}
		if(normalizedTime > 0.8f && normalizedTime < 1.0f)
		{	
			if(renderer.material.color.a > 0.0f)
			{
				renderer.material.color -= new Color(0,0,0,fadeSpeed)*Time.deltaTime;
			}
		}
	}
}
