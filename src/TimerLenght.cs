/*
 * Counts seconds in the shared timeToNextNote while startTimer is true; any frame with it false
 * resets the count to 0 and the flag to false.
 */
using UnityEngine;

public class TimerLenght : MonoBehaviour {

	public static float timeToNextNote;
	public static bool startTimer;
	
	void Start () {
		Init();
	}
	
	void Update () {
		
		if(startTimer == true)
		{
			timeToNextNote += Time.deltaTime;
		} else {
			Init();
		}
	}
	
	private void Init()
	{
		timeToNextNote = 0;
		startTimer = false;
	}
}
