using UnityEngine;

/// <summary>
/// Plays one of three sound effects, picked at random.
/// </summary>
public class RandomSound : MonoBehaviour {

	public static void PlayRandom3Sound(SFXType first, SFXType second, SFXType third)
	{
		// Range with ints excludes the upper bound, so each of the three has an even chance.
		int pick = Random.Range(0, 3);

		if(pick == 0)
		{
			SoundManager.instance.PlaySFX(first);
		}
		else if(pick == 1)
		{
			SoundManager.instance.PlaySFX(second);
		}
		else
		{
			SoundManager.instance.PlaySFX(third);
		}
	}
}
