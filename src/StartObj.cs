/*
 * Activates the three assigned objects at start, then sets GLOBAL_VARIABLES.GO to true.
 */
using UnityEngine;

public class StartObj : MonoBehaviour {

	public GameObject Obj1;
	public GameObject Obj2;
	public GameObject Obj3;
	
	void Start () {
		Obj1.SetActive(true);
		Obj2.SetActive(true);
		Obj3.SetActive(true);
		
		GLOBAL_VARIABLES.GO = true;
	}
	
	void Update () {
	
	}
}
