using UnityEngine;

public class RefreshPitchValueButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			// 0.5 on PitchSliderScript's range gives pitch 1.0.
			GameObject.Find("PitchSlider").GetComponent<UISlider>().value = 0.5f;
		}
	}
}
