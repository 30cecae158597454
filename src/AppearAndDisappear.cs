/*
 * Fades this object's material alpha up to 0.8 or down to 0 by starting FadeTo coroutines. With
 * automatic set, Update waits initialDelay seconds and fires a first fade-in, then alternates
 * fade-out and fade-in every delayBetweenFading seconds through fadeExecute. With automatic off,
 * callers use fadeIn and fadeOut directly, and the hasFadedIn and hasFadedOut flags stop a
 * repeated call from restarting the same fade.
 */
using UnityEngine;
using System.Collections;

public class AppearAndDisappear : MonoBehaviour {

	public float fadeInOutTimerLimit2;
	
	bool first = true;
	bool fadedOut=false;
		
	/// <summary>
	/// Lerps alpha from its value at the call toward alpha_value, keeping RGB, and advances t by
	/// deltaTime/alpha_time each frame; e.g. alpha_time 2 at 60 fps takes about 120 frames.
	/// </summary>
	IEnumerator FadeTo(float alpha_value, float alpha_time)
	{   
		float alpha = renderer.material.color.a;
		
		for(float t = 0f; t < 1f; t += Time.deltaTime/ alpha_time)
		{ 
			Color newColor = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, Mathf.Lerp(alpha, alpha_value,t));
			renderer.material.color = newColor;
			
			yield return null;
			
		}		
		 
	}
	
	//time at last fade
	float timer = 0.0f;
		
	//amount of time between each fade
	public float delayBetweenFading = 0.0f;
	
	//initial time until fades
	public float initialDelay = 0.0f;
	
	float initTimer = 0.0f;
	
	//is fading moving back and forth?
	public bool automatic = false;
	bool firstTime = true;
	
	public bool hasFadedIn = false;
	public bool hasFadedOut = false;
	// Use this for initialization
	void Start () {
		
		}
	
	// Update is called once per frame
	void Update () {
	
		if(!automatic)
		{
			return;
		}
	
		
		initTimer += Time.deltaTime;
		
		// The first fade fires once the elapsed time reaches initialDelay, and the return makes
		// the interval timer start on the next frame.
		if(firstTime && initTimer >= initialDelay)
		{
			fadeExecute();
			
			firstTime = false;
			return;
		}
		
		if(firstTime)
		{
			return;
		}
		
		timer += Time.deltaTime;
		
		if(timer >= delayBetweenFading)
		{
			fadeExecute ();
			
			// The timer is zeroed rather than reduced, so any overshoot past delayBetweenFading is
			// dropped.
			timer = 0.0f;
			
		}
	}
	
	void fadeExecute()
	{
		if(first)
		{
			fadeIn();
			first = false;
		}
		else if(!fadedOut)
		{
			fadeOut();
			fadedOut = true;
		}
		else if(fadedOut)
		{
			fadeIn ();
			fadedOut = false;
		}
	}
	
	public void fadeIn()
	{
		if(!automatic)
		{
			hasFadedOut = false;
			if(!hasFadedIn)
			{
				StartCoroutine(FadeTo(0.8f, fadeInOutTimerLimit2));
				hasFadedIn = true;
			}
			
		}
		else
		{
			StartCoroutine(FadeTo(0.8f, fadeInOutTimerLimit2));
		}
	}
	
	public void fadeOut()
	{
		if(!automatic)
		{
			hasFadedIn = false;
			
			if(!hasFadedOut)
			{
				hasFadedOut = true;
				StartCoroutine(FadeTo(0.0f, fadeInOutTimerLimit2));
			}
		}
		else
		{
			StartCoroutine(FadeTo(0.0f, fadeInOutTimerLimit2));
		}
	}
}
