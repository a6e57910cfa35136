/*
 * Holds the shared selected preset number, reset to 1 in Start, and the sprites that preset
 * buttons read.
 */
using UnityEngine;


public class PresetContorller : MonoBehaviour {

	public static int choosedPresetNumber;
    public Sprite ActiveSprite;
    public Sprite InactiveSprite;

	void Start () {
		
		choosedPresetNumber = 1;
	}
		
	void Update () {
	}
}
