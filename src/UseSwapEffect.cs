using UnityEngine;

/// <summary>
/// Plays all child particle systems. When playerEffect is false, the object destroys itself once
/// they stop.
/// </summary>
public class UseSwapEffect : MonoBehaviour 
{
	ParticleSystem[] effect;
	bool canDelete = false;
	public bool playerEffect = false;
	
	// Use this for initialization
	void Start () 
	{
		effect = GetComponentsInChildren<ParticleSystem>();
		
		if(!playerEffect)
		{
			foreach(ParticleSystem eff in effect)
			{
				eff.Play();
			}
			canDelete = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// The first system still running stops the loop, so any running system prevents deletion.
		foreach(ParticleSystem eff in effect)
		{
			if(eff.isStopped)
			{
				canDelete = true;
			}
			else
			{
				canDelete = false;
				break;
			}
		}
		
		if(!playerEffect && canDelete)
		{
			Destroy(gameObject);
		}
		
	}
	
	/// <summary>
	/// Effects marked playerEffect only play through this method and are never destroyed here.
	/// </summary>
	public void PlayEffect()
	{
		foreach(ParticleSystem eff in effect)
		{
			eff.Play();
		}

	}
}
