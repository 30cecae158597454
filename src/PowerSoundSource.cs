/*
 * Gives its object two AudioSources created in Start, one with the within-range activate clip and
 * one with the deactivate clip, both non-looping at the SoundManager's sfx volume times master
 * volume. PlayInRange and PlayOutRange refresh that volume, stop both sources and then play the
 * chosen one, so the two sounds never overlap; both need Start to have run first.
 */
using UnityEngine;

public class PowerSoundSource : MonoBehaviour {

	AudioSource inRange;
	AudioSource outRange;
	
	// Use this for initialization
	void Start () 
	{
		inRange = gameObject.AddComponent<AudioSource>();
		
		if(inRange)
		{
			inRange.loop = false;
			inRange.volume = SoundManager.instance.sfxVolume * SoundManager.instance.masterVolume;
			inRange.clip = SoundManager.instance.GetSFXClip(SFXType.WITHINRANGEACTIVATE1);
			inRange.Stop();
		}
		else
		{
			DebugUtility.Assert(DebugUtility.ComponentError("AudioSource"), gameObject);
		}
		
		outRange = gameObject.AddComponent<AudioSource>();
		
		if(outRange)
		{
			outRange.loop = false;
			outRange.volume = SoundManager.instance.sfxVolume * SoundManager.instance.masterVolume;
			outRange.clip = SoundManager.instance.GetSFXClip(SFXType.WITHINRANGEDEACTIVATE);
			outRange.Stop();
		}
		else
		{
			DebugUtility.Assert(DebugUtility.ComponentError("AudioSource"), gameObject);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void PlayInRange()
	{
		// Reading the volume again here picks up any change to the SoundManager's volumes since
		// Start.
		inRange.volume = SoundManager.instance.sfxVolume * SoundManager.instance.masterVolume;
		inRange.Stop();
		outRange.Stop();
		inRange.Play();
	}
	
	public void PlayOutRange()
	{
		outRange.volume = SoundManager.instance.sfxVolume * SoundManager.instance.masterVolume;
		inRange.Stop();
		outRange.Stop();
		outRange.Play();
	}
}
