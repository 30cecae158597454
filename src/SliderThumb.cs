using UnityEngine;

public class SliderThumb : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// A sound plays on release only, so the user hears the new volume once per drag.
	/// </summary>
	void OnPress(bool isDown)
	{
		if(!isDown)
		{
			SoundManager.instance.PlaySFX(SFXType.JUMP, Vector3.zero);
		}
	}
}
