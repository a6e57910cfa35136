/*
 * Puts the slider at default_value on start and on each double-click.
 */
using UnityEngine;

public class UISliderDefaultPosition : MonoBehaviour
{
	public UISlider slider;
	public float default_value = 0.5f;
	void Start()
	{
		slider.value = default_value;
	}
	void OnDoubleClick()
	{
		slider.value = default_value;
	}
} 
