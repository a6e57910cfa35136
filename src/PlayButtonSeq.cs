/*
 * Runs a 16-step sequencer over eight lines of dots. When the StateOfTheElement on this object
 * raises EVENT_ACTIVE, the shared playStarted flag follows ElementIsActive. While playing, a timer
 * advances each frame and, once it reaches BPMScript.timeForTick, ColorThisColoumn lights the
 * current column yellow, restores the previous column and plays each line whose dot is active.
 * step then wraps from 16 to 1. On stop, one pass restores the last lit column and resets step and
 * the timer.
 */
using UnityEngine;

public class PlayButtonSeq : MonoBehaviour {

	public static bool playStarted = false;
	private double tickTimer;
	
	/// <summary>
	/// Set on every playing frame so the stop cleanup below runs once, on the first frame after
	/// playback ends.
	/// </summary>
	private bool refreshOnceTriggerActive = false;
	
	public int step;
	
	void Start () {
		step = 1;
	}
	
	void Update () {

		if(GetComponent<StateOfTheElement>().EVENT_ACTIVE == true)
		{
			if(GetComponent<StateOfTheElement>().ElementIsActive == true)
			{
				playStarted = true;
			} else {
				playStarted = false;
				tickTimer = 0;
			}
			
			// Clearing the flag consumes the event, so the play state changes only once per event.
			GetComponent<StateOfTheElement>().EVENT_ACTIVE = false;
		}
		
		if(playStarted == true)
		{
			
			// The timer runs 1.01 times faster than real time, so a tick fires slightly before
			// timeForTick seconds have passed.
			tickTimer += 1.01 * Time.deltaTime;
	
			if(tickTimer >= BPMScript.timeForTick)
			{
				tickTimer = 0;
				// The column is lit before step advances, so afterwards step names the next column
				// to light and step - 1 the one just lit.
				ColorThisColoumn(step);
				step++;
	
				if(step == 17) step = 1;
			}
			
			refreshOnceTriggerActive = true;
		} else if(refreshOnceTriggerActive == true) {
			for(int i = 1;i <= 8;i++)
			{
				if(PresetContorller.choosedPresetNumber == i)
				{
					
					// The last lit column is step - 1, or column 16 when step has already wrapped
					// to 1.
					if(step != 1)
					{
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step - 1)).transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step - 1)).GetComponent<DotsScript>().savedColor;
					} else {
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").GetComponent<DotsScript>().savedColor;
					}
					
				} else {
				
					if(step != 1)
					{
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step - 1)).transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step - 1)).GetComponent<DotsScript>().savedColor;
						// Lines other than the chosen preset also get alpha 0 on the dot's inner
						// sprite; the chosen line keeps its alpha.
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step - 1)).transform.GetChild(0).GetComponent<UISprite>().alpha = 0;
					} else {
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").GetComponent<DotsScript>().savedColor;
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").transform.GetChild(0).GetComponent<UISprite>().alpha = 0;
					}
				}
			}
			
			step = 1;
			tickTimer = 0;
			
			refreshOnceTriggerActive = false;
		}
		
	}
	
	private void ColorThisColoumn(int step_num)
	{

			for(int i = 1;i <= 8;i++)
			{
				// Column 1's predecessor is column 16, so wrapping from 16 back to 1 unlights the
				// end of the row.
				if(step_num != 1)
				{	
					
					if(PresetContorller.choosedPresetNumber == i)
					{
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step_num - 1)).transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step_num - 1)).GetComponent<DotsScript>().savedColor;
					} else {
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step_num - 1)).transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step_num - 1)).GetComponent<DotsScript>().savedColor;
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + (step_num - 1)).transform.GetChild(0).GetComponent<UISprite>().alpha = 0;
					}
					
				} else {
					if(PresetContorller.choosedPresetNumber == i)
					{
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").GetComponent<DotsScript>().savedColor;
					} else {
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").transform.GetChild(0).GetComponent<UISprite>().color = GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").GetComponent<DotsScript>().savedColor;
						GameObject.Find("LineWidget" + i).transform.FindChild("Elem16").transform.GetChild(0).GetComponent<UISprite>().alpha =0;
					}
				}
			
				// Opaque yellow marks the playing column.
				GameObject.Find("LineWidget" + i).transform.FindChild("Elem" + step_num).transform.GetChild(0).GetComponent<UISprite>().color = new Vector4(1,1,0,1);
				
				PlaySoundIfElementActive(i,step_num);
			}
	}
	
	private void PlaySoundIfElementActive(int line_num, int step_num)
	{
		GameObject tempObj = GameObject.Find("LineWidget" + line_num).transform.FindChild("Elem" + step_num).gameObject;
		if(tempObj.GetComponent<StateOfTheElement>().ElementIsActive == true)
		{
			GameObject.Find("Preset" + line_num).audio.Play();
		}
	}

}
