/*
 * On start, sets this object's UISprite width to the width of the UITexture on BG_texture.
 */
using UnityEngine;

public class SetAnchorNULL : MonoBehaviour {

	
	private GameObject BACKGROUND;
	
	void Start () {
		BACKGROUND = GameObject.Find("BG_texture");
		
		gameObject.GetComponent<UISprite>().width = BACKGROUND.GetComponent<UITexture>().width;
	}
	
	void Update () {
	
	}
}
