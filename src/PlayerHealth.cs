/*
 * Tracks the player's health, drives the damage-feedback UI animators and restarts the level once
 * health runs out. Start fills health and looks up four scene objects by name for their Animators.
 * TakeDamage subtracts damage, clamps at zero and fires the flash animations. Update polls health
 * every frame and calls the level restart while it is at or below zero.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
    public float maxHealth = 100f;
    public float currentHealth;
    public Animator healthFader;
    public Animator healthBarFlash;
    public Animator healthCircleFlash;
    public Animator healthBarFadeIn;
	// Use this for initialization
	void Start () 
	{
        currentHealth = maxHealth;
        healthFader = GameObject.Find("HealthFader").GetComponent<Animator>();
		if(!healthFader)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("healthFader"), gameObject);
		}
        healthBarFlash = GameObject.Find("HealthBarFlash").GetComponent<Animator>();
		if(!healthBarFlash)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("healthBarFlash"), gameObject);
		
		}
        healthCircleFlash = GameObject.Find("HealthCircleFlash").GetComponent<Animator>();
		if(!healthCircleFlash)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("healthCircleFlash"), gameObject);
		}
        healthBarFadeIn = GameObject.Find("HealthBarBackground").GetComponent<Animator>();
		if(!healthBarFadeIn)
		{
			DebugUtility.Assert(DebugUtility.ObjectError("healthBarFadeIn"), gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
        if(currentHealth <= 0)
        {
            // Clears any pending isDamaged trigger before the restart so the fader doesn't act on
            // it.
            healthFader.ResetTrigger("isDamaged");
            WinLose.instance.RestartLevel();
        }
	}

    public void TakeDamage(float dmg)
    {
       
        currentHealth -= dmg;
        if(currentHealth <= 0)
        {
            // Clamps at zero: for example, 10 health taking 25 damage ends at 0, not -15.
            currentHealth = 0;
        }
        // The fader is retriggered only when idle (HealthFadeEmpty) or fading out (HealthFadeOut),
        // so a hit during another state doesn't restart its animation.
        if (healthFader.GetCurrentAnimatorStateInfo(0).IsName("HealthFadeEmpty"))
        {
            healthFader.SetTrigger("isDamaged");
        }

        if (healthFader.GetCurrentAnimatorStateInfo(0).IsName("HealthFadeOut"))
        {
            healthFader.SetTrigger("isDamaged");
        }

        healthBarFlash.SetTrigger("isDamaged");
        healthCircleFlash.SetTrigger("isDamaged");
        // Play jumps straight into the fade-in state rather than waiting on a trigger.
        healthBarFadeIn.Play("HealthBarFadeIn");
    }
}
