using UnityEngine;

/// <summary>
/// Keeps the colour that this element's dot (its first child) has at start, for the playhead to
/// restore.
/// </summary>
public class DotsScript : MonoBehaviour {

	public Color savedColor;

	void Start () {
		savedColor = transform.GetChild(0).GetComponent<UISprite>().color;
	}
}
