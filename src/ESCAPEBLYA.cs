/*
 * Handles the "all windows" button: on press it shrinks the mixer, drum-machine and piano panels
 * to overview positions with tweens. It also starts a fade, restores panel and cable colours, and
 * arms the three ESCAPESUKA colliders so they show on their next Update. The chosen sceneCode is
 * stored globally. The static block flag is shared with ESCAPESUKA to debounce the Escape key.
 */
using UnityEngine;

public class ESCAPEBLYA : MonoBehaviour {
	public int sceneCode;
	public static bool block=false;
	// Use this for initialization
	 void Start () {
	
	}
	
	// Update is called once per frame
	 void Update () {
	
	}


	/// <summary>
	/// NGUI sends this on press and release. The sprite swap depends on sceneCode 1, 2 or 3, and
	/// any other value changes no sprite.
	/// </summary>
	void OnPress(bool pressed){
				if(pressed){
			if(sceneCode ==3){

				gameObject.GetComponent<UISprite>().spriteName = "btn_seq-sw-all_pressed";
				}
			if(sceneCode==2){
				gameObject.GetComponent<UISprite>().spriteName = "btn_pi-sw-all_pressed";
			}
			if(sceneCode ==1){
				gameObject.GetComponent<UISprite>().spriteName = "btn_mx-sw-all_pressed";
			}
			// A positive deltaAlpha together with timerActive starts the fade-in of the overview.
			GLOBAL_VARIABLES.deltaAlpha = 0.1f;




			MinimizeMixer( GameObject.Find("Panel"));

			MinimizeDMPanel(GameObject.Find("PanelDM"));
			MinimizePiano(GameObject.Find("PianoBackground"));


			GLOBAL_VARIABLES.timerActive = true;
			GLOBAL_VARIABLES.AllWindowTrue = true;
			// Setting both flags makes each collider's Update raise its alpha to 1 exactly once.
			GameObject.Find("MixerPanelCollider").GetComponent<ESCAPESUKA>().buttonToAllElemPressed=true;
			GameObject.Find("MixerPanelCollider").GetComponent<ESCAPESUKA>().onceEvent = true;
			GameObject.Find("PianoPanelCollider").GetComponent<ESCAPESUKA>().buttonToAllElemPressed=true;
			GameObject.Find("PianoPanelCollider").GetComponent<ESCAPESUKA>().onceEvent = true;
			GameObject.Find("DMCollider").GetComponent<ESCAPESUKA>().buttonToAllElemPressed=true;
			GameObject.Find("DMCollider").GetComponent<ESCAPESUKA>().onceEvent = true;
			GameObject.Find("PianoBackground").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,1f);
			GameObject.Find("PanelDM").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,1f);
			GameObject.Find("Panel").GetComponent<UIPanel>().alpha= 1f;
				GameObject.Find("CableToSeq").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,1f);
				GameObject.Find("CableToPiano").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,1f);

			GLOBAL_VARIABLES.sceneCode = sceneCode;
		}
		else{
				if(sceneCode ==3){
					gameObject.GetComponent<UISprite>().spriteName = "btn_seq-sw-all_disabled";
				}
				if(sceneCode==2){
					gameObject.GetComponent<UISprite>().spriteName = "btn_pi-sw-all_disabled";
				}
				if(sceneCode ==1){
					gameObject.GetComponent<UISprite>().spriteName = "btn_mx-sw-all_disabled";
				}
		}


	}

	void MinimizeDMPanel(GameObject GO)
		
	{
		float widthTexture = GameObject.Find("BG_texture").GetComponent<UITexture>().width;
		// The panel moves left by a third of the background width and down 100, for example x =
		// -400 for a width of 1200. MinimizePiano mirrors this to the right.
		GO.GetComponent<TweenPosition>().to = new Vector3(-1f* widthTexture/3f,-100f, 0f);
		GO.GetComponent<TweenPosition>().from = new Vector3(0f,0f, 0f);
		
		GO.GetComponent<TweenScale>().enabled = true;
		GO.GetComponent<TweenScale>().Play();
		GO.GetComponent<TweenPosition>().enabled = true;
		GO.GetComponent<TweenPosition>().Play();
			
	
	
	}
	void MinimizePiano(GameObject GO)
		
	{ 

		float widthTexture = GameObject.Find("BG_texture").GetComponent<UITexture>().width;
		
		GO.GetComponent<TweenPosition>().to = new Vector3(widthTexture/3f,-100f, 0f);
		GO.GetComponent<TweenPosition>().from = new Vector3(0f,0f, 0f);

		
		GO.GetComponent<TweenScale>().enabled = true;
		GO.GetComponent<TweenScale>().Play();
		GO.GetComponent<TweenPosition>().enabled = true;
		GO.GetComponent<TweenPosition>().Play();
	}
	void MinimizeMixer(GameObject GO)
		
	{

	// Only the target is set; the mixer tween keeps its existing start point.
	GO.GetComponent<TweenPosition>().to = new Vector3(0f,-100f, 0f);
	GO.GetComponent<TweenScale>().enabled = true;
	GO.GetComponent<TweenPosition>().enabled = true;
	GO.GetComponent<TweenScale>().Play();
	GO.GetComponent<TweenPosition>().Play();
}
}
