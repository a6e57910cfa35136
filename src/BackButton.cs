using UnityEngine;

/// <summary>
/// Marks the UI Root's back button, which UILoadingProgress looks up; it does nothing of its own.
/// </summary>
public class BackButton : MonoBehaviour {
}
