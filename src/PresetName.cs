/*
 * Appends a preset suffix to the UILabel's starting text, and ChangeName flips it between "-1" and
 * "-2"; a label "Drum" shows "Drum-1", then "Drum-2".
 */
using UnityEngine;

public class PresetName : MonoBehaviour {

	private string startName;
	private int presetNumber;
	
	// Use this for initialization
	void Start () {
		startName = gameObject.GetComponent<UILabel>().text;
		presetNumber = 1;
		gameObject.GetComponent<UILabel>().text = startName + "-1";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChangeName()
	{
		if(presetNumber == 1)
		{
			gameObject.GetComponent<UILabel>().text = startName + "-2";
			presetNumber = 2;
		} else {
			gameObject.GetComponent<UILabel>().text = startName + "-1";
			presetNumber = 1;
		}
	}
}
