/*
 * ChangeClip toggles ClipNumber between 1 and 2, and Update assigns Clip1 or Clip2 to the
 * AudioSource whenever the number has changed.
 */
using UnityEngine;

public class PresetChangeScript : MonoBehaviour {

	public AudioClip Clip1;
	public AudioClip Clip2;
	
	public int ClipNumber;
	
	private int savedClipNumber;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(savedClipNumber != ClipNumber)
		{
			Debug.Log(audio.clip);
			// Any number other than 1 selects Clip2.
			if(ClipNumber == 1)
			{
				audio.clip = Clip1;
			} else {
				audio.clip = Clip2;
			}
			
			savedClipNumber = ClipNumber;
		}
	}
	
	public void ChangeClip()
	{
		if(ClipNumber == 1)
		{
			ClipNumber = 2;
		} else {
			ClipNumber = 1;
		}
	}
}
