using UnityEngine;

/// <summary>
/// Full-screen cover on the "SceneFader" object; FadeIn fades it out so the scene shows.
/// </summary>
public class SceneFader : MonoBehaviour {

	public static SceneFader instance;

	public float fadeTime = 1.0f;

	void Awake()
	{
		instance = this;
	}

	public void FadeIn()
	{
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", fadeTime));
	}
}
