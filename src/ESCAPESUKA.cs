/*
 * Sits on each minimized panel's collider. It stays invisible until ESCAPEBLYA arms it, and a
 * press restores the overview to the single chosen panel. Every instance also checks Escape each
 * frame and runs the first matching action: close the FX panel, reveal a hidden mixer, reopen the
 * chosen panel from the overview, or quit. The static ESCAPEBLYA.block flag, cleared on key up,
 * means one key press triggers only one action across all instances.
 */
using UnityEngine;

public class ESCAPESUKA : MonoBehaviour {
	public int elementCode;
	public bool buttonToAllElemPressed;
	public bool onceEvent;
	public GameObject MIXER_GO;
	public GameObject PIANO_GO;
	public GameObject DM_GO; 
	public GameObject SCENE_CONTROLL_GO; 
	// Use this for initialization
	void Start () {
		buttonToAllElemPressed = false;
		// Hidden at start. Update shows it only once ESCAPEBLYA arms both flags.
		GetComponent<UIWidget>().alpha = 0f;
		onceEvent = false;
		MIXER_GO = GameObject.Find ("Panel");
		PIANO_GO = GameObject.Find ("PianoBackground");
		DM_GO = GameObject.Find ("PanelDM");
		SCENE_CONTROLL_GO = GameObject.Find ("ButtonToAllElements"); 
	}
	
	// Update is called once per frame
	void Update () {
		if(buttonToAllElemPressed && onceEvent)
		{
			GetComponent<UIWidget>().alpha = 1f;
			// Clearing onceEvent makes the reveal a one-shot until the button arms it again.
			onceEvent = false;
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// This branch skips the block check, but hiding the FX panel and setting block stops
			// the other instances from acting on the same press.
			if(GameObject.Find ("PanelFX").GetComponent<UISprite>().alpha == 1f)
			{
				GameObject.Find("PanelFX").GetComponent<UISprite>().alpha = 0f;
				GameObject.Find ("PanelFXButtonBack").GetComponent<UISprite>().alpha= 0f;
				GameObject.Find("Shadow").GetComponent<UISprite>().alpha = 0f;
				GLOBAL_VARIABLES.FXPanelCalled = false;
				ESCAPEBLYA.block = true;
			}

			else if(GameObject.Find("Panel").GetComponent<UIPanel>().alpha == 0f && ESCAPEBLYA.block == false)
			{
				GameObject.Find ("Panel").GetComponent<UIPanel>().alpha = 1f;
				ESCAPEBLYA.block = true;
			}
			else if (GameObject.Find("PanelFX").GetComponent<UISprite>().alpha == 0f && GLOBAL_VARIABLES.AllWindowTrue && ESCAPEBLYA.block == false)
			
			{
				// Reopens this collider's own panel, as if it had been pressed.
				OnPress(true);
				ESCAPEBLYA.block = true;
			}

			else if (ESCAPEBLYA.block == false)
			{Application.Quit();
				Debug.Log ("Exit");
				ESCAPEBLYA.block = true;
			}
		}
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// Releasing Escape re-enables the handler for the next press.
			ESCAPEBLYA.block = false;
		}
	}

	public void OnPress(bool pressed)
	{
		if(pressed){
			// elementCode picks which panel stays: 1 keeps the mixer, 2 the piano, 3 the drum
			// machine. The other two are made fully transparent.
			if(elementCode == 1)
			{
				GLOBAL_VARIABLES.sceneCode = 1;
				GameObject.Find ("PianoBackground").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,0f);
				GameObject.Find ("PanelDM").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,0f);
			}
			if(elementCode == 2)
			{
				GLOBAL_VARIABLES.sceneCode = 2;
				GameObject.Find ("PanelDM").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,0f);
				GameObject.Find ("Panel").GetComponent<UIPanel>().alpha= 0f;
			}
			if(elementCode == 3)
			{
				GLOBAL_VARIABLES.sceneCode = 3;
				GameObject.Find ("PianoBackground").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,0f);
				GameObject.Find ("Panel").GetComponent<UIPanel>().alpha= 0f;
			}

			GameObject.Find ("MixerPanelCollider").GetComponent<UIWidget>().alpha = 0f;
			GameObject.Find("PianoPanelCollider").GetComponent<UIWidget>().alpha = 0f;
			GameObject.Find ("DMCollider").GetComponent<UIWidget>().alpha = 0f;

			// Reversing the tweens returns all three panels from their minimized positions and
			// scales.
			MIXER_GO.GetComponent<TweenScale>().PlayReverse();
			MIXER_GO.GetComponent<TweenPosition>().PlayReverse();
			PIANO_GO.GetComponent<TweenScale>().PlayReverse();
			PIANO_GO.GetComponent<TweenPosition>().PlayReverse();
			DM_GO.GetComponent<TweenScale>().PlayReverse();
			DM_GO.GetComponent<TweenPosition>().PlayReverse();

				// A negative deltaAlpha with timer 1 starts the fade-out of the overview, and
				// AllWindowTrue false stops Escape from calling this again.
				GLOBAL_VARIABLES.deltaAlpha = (-0.1f);
				GLOBAL_VARIABLES.timer = 1f;
				GLOBAL_VARIABLES.timerActive = true;
				GLOBAL_VARIABLES.AllWindowTrue = false;
				GameObject.Find ("CableToSeq").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,0f);
				GameObject.Find ("CableToPiano").GetComponent<UISprite>().color = new Vector4(1f,1f,1f,0f);
	}
}
}
