/*
 * Cycles a platform's material through white, red, white and green, and publishes the color
 * reached as the string currentColor that ColorPlatformCheckCol reads. Update counts toward the
 * next change and blends from the captured start color to the target via ChangeColor and
 * UpdateColorDuration. At 90% of the blend it records the new color name, resets t and advances
 * order. Without alternateColors the timer never runs and currentColor stays "green".
 */
using UnityEngine;

public class ColorPlatformLogic : MonoBehaviour 
{

	const string whiteName = "white";
	const string greenName = "green";
	const string redName = "red";


	public bool alternateColors;

	public float colorChangeTime = 2.0f;    //change material color for 2 seconds
	public float delayToNextColorChange = 3.0f;

	Color startColor;	
	Color prevColor;
	string startColorStr;
	string prevColorStr;
	public string currentColor;
	Color nextColor = Color.white;

	bool startChangingPrimaryColor;

	public int order = 1;
	bool startTimer1Count = true;

	float timer;
	float colorDuration = 1f;
	float t;


	void Start () 
	{

		startColor = gameObject.renderer.material.color;
	}


	void Update () 
	{

		if (alternateColors)
		{
			if(startTimer1Count)
			{
				timer += Time.deltaTime;
			}

		}
		else
		{
			currentColor = greenName;
		}


		if (order == 2)
		{
			nextColor = Color.red;
		}
		else if (order == 1 || order == 3 )
		{
			nextColor = Color.white;
		}
		else if(order == 4)
		{
			nextColor = Color.green;
		}




		// With the default 3 s delay and 2 s change time, t passes 0.9 after about 1.8 s; the
		// timer keeps counting meanwhile, so the next change starts 3 s after the previous one
		// began.
		if (timer > delayToNextColorChange) {
			timer = 0;
			startChangingPrimaryColor = true;
		}
		
		if (startChangingPrimaryColor)
		{
			ChangeColor(startColor, nextColor, t);
			UpdateColorDuration(ref t);
		}


		if (t > (0.9f))
		{
			if(order == 1)
			{
				currentColor = whiteName;
				//change to white;
			}
			if(order == 2)
			{
				//change to red;
				currentColor = redName;
				
			}
			if(order == 3)
			{
				//change to white;
				currentColor = whiteName;
				
			}
			if(order == 4)
			{
				currentColor = greenName;
				//change to green.
			}



			restartAllTimer();
			startChangingPrimaryColor = false;
			startTimer1Count = true;
			// The blend stops near 90%, so the next blend starts from this partly blended color.
			startColor = gameObject.renderer.material.color;
			
			order ++;

			if(order == 5)
			{
				order = 1;
			}
		}



	}

	void WhichCurrentColor(int order)
	{

	}

	void ChangeColor(Color currentColor, Color targetColor, float time)
	{
		gameObject.renderer.material.color = Color.Lerp(currentColor, targetColor, time);

	
	}

	void UpdateColorDuration(ref float t)
	{
		if(t < colorDuration)
		{
			t += Time.deltaTime / colorChangeTime;
		}
	}

	void restartAllTimer()
	{
		t = 0f;
	}


}
