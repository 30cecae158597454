using UnityEngine;

/// <summary>
/// Adds AudioSources of its own for the player's damage and absorb sounds, shaped like
/// PowerSoundSource; the volume is read from the sound manager on every play.
/// </summary>
public class PlayerSoundSource : MonoBehaviour {

	AudioSource dmg1;
	AudioSource dmg2;
	AudioSource complete;
	AudioSource complete2;

	// Use this for initialization
	void Start () 
	{
		dmg1 = AddSource(SFXType.DMG1);
		dmg2 = AddSource(SFXType.DMG2);
		complete = AddSource(SFXType.ABSORBSUCCESS);
		complete2 = AddSource(SFXType.ABSORBSUCCESS2);
	}

	AudioSource AddSource(SFXType type)
	{
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.loop = false;
		source.clip = SoundManager.instance.GetSFXClip(type);
		source.Stop();
		return source;
	}

	void Play(AudioSource source, float delay)
	{
		source.volume = SoundManager.instance.sfxVolume * SoundManager.instance.masterVolume;
		source.PlayDelayed(delay);
	}

	// Damage sounds are asked for every physics step while the player takes damage, so one that is
	// already playing is left to finish.
	public void PlayDMG1SFX()
	{
		if(!dmg1.isPlaying)
		{
			Play(dmg1, 0f);
		}
	}

	public void PlayDMG2SFX()
	{
		if(!dmg2.isPlaying)
		{
			Play(dmg2, 0f);
		}
	}

	public void StopDMG1SFX(bool stop)
	{
		if(stop)
		{
			dmg1.Stop();
		}
	}

	public void StopDMG2SFX(bool stop)
	{
		if(stop)
		{
			dmg2.Stop();
		}
	}

	public void PlayCompleteSFX()
	{
		PlayCompleteSFX(0f);
	}

	public void PlayCompleteSFX(float delay)
	{
		Play(complete, delay);
	}

	public void PlayComplete2SFX()
	{
		PlayComplete2SFX(0f);
	}

	public void PlayComplete2SFX(float delay)
	{
		Play(complete2, delay);
	}
}
