/*
 * activate sets shiftControl to true just before testing it, so each call shows the shift-key spin
 * text on this TextMesh and sets shiftEnabled on the Control of the object named masterControl.
 */
using UnityEngine;
using UnityEngine.UI;  //<-- notice

public class spinChairControls : MonoBehaviour {

	bool shiftControl;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void activate() {
		shiftControl = true;
		if (shiftControl) {
			GetComponent<TextMesh>().text = "spin the chair : left shift - right shift";
			GameObject.Find("masterControl").GetComponent<Control>().shiftEnabled = true;
		} else {
			GetComponent<TextMesh>().text = "spin the chair : impossible";
			GameObject.Find("masterControl").GetComponent<Control>().shiftEnabled = false;
		}
	}
	
}
