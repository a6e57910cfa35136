using UnityEngine;

/// <summary>
/// The rack's equalizer slot; EffectRack never connects it, so it holds nothing yet.
/// </summary>
public class Equalizer {
}
