using UnityEngine;

/// <summary>
/// A piano key: a press plays its clip through its voice, the A12KeysSounderScr two levels below,
/// which takes the key's pitch and pan.
/// </summary>
public class A12KeysScr : MonoBehaviour {

	public AudioClip clip;
	public float V_pitch = 1.0f;
	public float V_pan = 0.0f;

	void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			transform.GetChild(0).GetChild(0).GetComponent<A12KeysSounderScr>().ScrPlay(clip);
		}
	}
}
