/*
 * Drives a health bar from the PlayerHealth on the object named Player. Each frame it writes the
 * health text, slides the bar between a minimum and a maximum x taken from the parent, and tints
 * it from green through yellow to red. Start finds the player and caches the bar's x range; Update
 * recomputes that range when the camera's aspect differs from oldAspect.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarController : MonoBehaviour {

	public GameObject player;
	public PlayerHealth playerHealth;

	public float currentHealth;
	public float maxHealth;
	public float minXValue;
	public float maxXValue;
	public float cachedYValue;

	public Text healthText;
	public RectTransform healthTransform;
	public RectTransform parentTransform;
	public Image healthVisual;

	private float oldAspect;

	// Use this for initialization
	void Start () {
		
		player = GameObject.Find("Player");
		if (!player)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("Player"), gameObject);
		}
		else
		{
			playerHealth = player.GetComponent<PlayerHealth>();
			if (!playerHealth)
			{
				DebugUtility.Assert(DebugUtility.ComponentError("PlayerHealth"), gameObject);
			}
		}

		healthTransform = GetComponent<RectTransform>();
		parentTransform = transform.parent.GetComponent<RectTransform>();
		healthText = transform.parent.FindChild("HealthText").GetComponent<Text>();
		healthVisual = GetComponent<Image>();
		maxXValue = parentTransform.position.x;
		cachedYValue = parentTransform.position.y;
		// At zero health the bar sits one full width left of its parent: a parent x of 200 and a
		// width of 100 give a range of 100 to 200.
		minXValue = parentTransform.position.x - healthTransform.rect.width;
	}

	void Update ()
	{
		Camera mainCamera = GameObject.FindGameObjectWithTag("MainCamera").camera;

		// Reset default parent transforms and x values if the game window is resized
		if (mainCamera.aspect != oldAspect)
		{
			maxXValue = parentTransform.position.x;
			cachedYValue = parentTransform.position.y;
			minXValue = parentTransform.position.x - healthTransform.rect.width;
		}

		HandleHealth();
	}
	
	void HandleHealth () {
		currentHealth = playerHealth.currentHealth;
		maxHealth = playerHealth.maxHealth;
		healthText.text = "Health : " + currentHealth + " / " + maxHealth;

		// Handles health level visuals based on player health
		float xValue = MapValues(currentHealth, 0.0f, maxHealth, minXValue, maxXValue);
		// With that range, 50 of 100 health maps x to 150.
		healthTransform.position = new Vector3(xValue, cachedYValue);


		if(currentHealth > maxHealth / 2)
		{
			// Above half health, red falls as health rises: 75 of 100 maps to 127.5, which casts
			// to 127 for a yellow-green; full health gives pure green.
			healthVisual.color = new Color32((byte)MapValues(currentHealth, (maxHealth/2), maxHealth, 255, 0), 255, 0, 255);
		}
		else
		{
			// At or below half health, green rises with health: 25 of 100 gives 127, and 0 gives
			// pure red.
			healthVisual.color = new Color32(255, (byte)MapValues(currentHealth, 0, (maxHealth/2), 0, 255), 0, 255);
		}



	}

	float MapValues (float x, float inMin, float inMax, float outMin, float outMax) 
	{
		// Remaps x linearly from the input range to the output range. A value outside the input
		// range is extrapolated, not clamped.
		return (x - inMin) * (outMax - outMin) / (inMax - inMin) + outMin;
	}

}
