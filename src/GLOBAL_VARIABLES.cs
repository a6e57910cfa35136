using UnityEngine;

/// <summary>
/// Flags and values that the scene's scripts share: the cables, the overview's fade and the chosen
/// element.
/// </summary>
public class GLOBAL_VARIABLES {

	public static bool cabelPianoOn;
	public static bool cabelSeqOn;
	public static bool timerActive;
	public static bool AllWindowTrue;
	public static bool FXPanelCalled;
	public static bool GO;

	public static float deltaAlpha;
	public static float timer;

	public static int sceneCode;
}
