using UnityEngine;

/// <summary>
/// The tempo in beats a minute; timeForTick is the length of one sequencer step, a sixteenth note.
/// </summary>
public class BPMScript : MonoBehaviour {

	public static float timeForTick;

	public float BPM = 120.0f;

	void Update () {
		timeForTick = 60.0f / BPM / 4.0f;
	}
}
