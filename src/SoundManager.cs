using UnityEngine;

public enum SFXType {
	JUMP,
	CHECKPOINT,
	WITHINRANGEACTIVATE1,
	WITHINRANGEACTIVATE2,
	WITHINRANGEACTIVATE3,
	WITHINRANGEDEACTIVATE,
	INTOPORTAL,
	INFOBOXAPPEAR,
	INFOBOXDISAPPEAR,
	SWITCHACTIVATED,
	SWITCHDEACTIVATED,
	GATEOPEN,
	GATECLOSE,
	ABSORBSUCCESS,
	ABSORBSUCCESS2,
	ACTIVATECOLOR,
	DEACTIVATECOLOR,
	MENUTRANSITION,
	ENTER,
	HOVER,
	RETURN,
	DMG1,
	DMG2
}

public enum BGMType {
	MENU,
	END
}

/// <summary>
/// Persistent singleton on the "SoundsManager" object. sfxClips and bgmClips hold one clip per enum
/// value, in the enum's order. Effects play at sfxVolume x masterVolume, the music at bgmVolume x
/// masterVolume, and a volume change reaches the music already playing.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioClip[] sfxClips;
	public AudioClip[] bgmClips;

	[SerializeField] float master = 1.0f;
	[SerializeField] float sfx = 1.0f;
	[SerializeField] float bgm = 1.0f;

	AudioSource bgmSource;
	AudioSource sfxSource;

	public float masterVolume
	{
		get { return master; }
		set { master = value; UpdateBGMVolume(); }
	}

	public float sfxVolume
	{
		get { return sfx; }
		set { sfx = value; }
	}

	public float bgmVolume
	{
		get { return bgm; }
		set { bgm = value; UpdateBGMVolume(); }
	}

	void Awake()
	{
		// A second copy arriving with a new scene destroys itself, as LevelManager does.
		if (instance)
		{
			Destroy(gameObject);
			return;
		}

		instance = this;
		DontDestroyOnLoad(gameObject);

		bgmSource = gameObject.AddComponent<AudioSource>();
		sfxSource = gameObject.AddComponent<AudioSource>();
	}

	void UpdateBGMVolume()
	{
		if (bgmSource)
		{
			bgmSource.volume = bgm * master;
		}
	}

	public AudioClip GetSFXClip(SFXType type)
	{
		return sfxClips[(int)type];
	}

	public void PlaySFX(SFXType type, Vector3 point)
	{
		AudioSource.PlayClipAtPoint(GetSFXClip(type), point, sfx * master);
	}

	public void PlaySFX(SFXType type)
	{
		sfxSource.PlayOneShot(GetSFXClip(type), sfx * master);
	}

	public void PlayBGM(BGMType type, bool loop)
	{
		bgmSource.clip = bgmClips[(int)type];
		bgmSource.loop = loop;
		UpdateBGMVolume();
		bgmSource.Play();
	}
}
