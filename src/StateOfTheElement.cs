using UnityEngine;

/// <summary>
/// An on/off element: each press flips ElementIsActive and raises the one-shot EVENT_ACTIVE, which
/// its reader clears.
/// </summary>
public class StateOfTheElement : MonoBehaviour {

	public bool ElementIsActive;

	[HideInInspector]
	public bool EVENT_ACTIVE;

	void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			ElementIsActive = !ElementIsActive;
			EVENT_ACTIVE = true;
		}
	}
}
