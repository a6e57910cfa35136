/*
 * On press-down, dims its UITexture to white at 0.3 alpha and loads the scene named Scene1.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {

	private Color ghost;
	private Color white;
	
	void Start () 
	{
		ghost.a = 0.3f;
		ghost.b = 1.0f;
		ghost.r = 1.0f;
		ghost.g = 1.0f;
		
		white.a = 1.0f;
		white.b = 1.0f;
		white.r = 1.0f;
		white.g = 1.0f;
		
	}
	
	void Update () {
	
	}
	
	private void OnPress(bool pressed)
	{
		if(pressed == true)
		{
			GetComponent<UITexture>().color = ghost;
			Application.LoadLevel("Scene1");
		} 
	}
}
