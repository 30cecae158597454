/*
 * Binds an NGUI slider to one SoundManager volume chosen by this object's name: Master, Effect, or
 * any other name for music. Start loads the current volume into the slider, and OnSliderChange
 * writes the slider value back.
 */
using UnityEngine;

public class SliderHandler : MonoBehaviour {
	const string master = "Master";
	const string effect = "Effect";
	const string music = "Music";
	
	UISlider slider;
	
	// Use this for initialization
	void Start () {
		slider = GetComponent<UISlider>();

		slider.onValueChange = OnSliderChange;

		if(name == master)
		{
			slider.sliderValue = SoundManager.instance.masterVolume;
		}
		else if(name == effect)
		{
			slider.sliderValue = SoundManager.instance.sfxVolume;
		}
		else
		{
			slider.sliderValue = SoundManager.instance.bgmVolume;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnSliderChange(float val)
	{
		if(name == master)
		{
			SoundManager.instance.masterVolume = slider.sliderValue;
		}
		else if(name == effect)
		{
			SoundManager.instance.sfxVolume = slider.sliderValue;
		}
		else
		{
			SoundManager.instance.bgmVolume = slider.sliderValue;
		}
	}
}
