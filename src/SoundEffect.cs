using UnityEngine;

/// <summary>
/// Base of the effects: NextSample changes one stereo sample in place while effectEnabled is set.
/// </summary>
public abstract class SoundEffect {

	public bool effectEnabled;

	public abstract void NextSample(ref float sample_l, ref float sample_r);
}
