/*
 * Highlights a menu text while the pointer is over it and sends activate on the configured mouse
 * button. highlighted is set by OnMouseOver and compared with the previous frame's value to play
 * click sounds.
 */
using UnityEngine;

public class mouseDetect : MonoBehaviour {

	bool highlighted;
	bool pHighLighted;
	GameObject control;

	// Use this for initialization
	void Start () {
		control = GameObject.Find ("masterControl");	
	}

	void OnMouseOver(){
		highlighted = true;
	}
	
	// Update is called once per frame
	void Update () {
		// A big click plays when the pointer enters, and a small click plays when it leaves.
		if (pHighLighted != highlighted) {
			if (highlighted){
				control.SendMessage("playClick", true);
			} else {
				control.SendMessage ("playClick", false);
			}
		}
		if (highlighted) {
			gameObject.GetComponent<TextMesh> ().color = new Color (1, 1, 0);
			gameObject.GetComponent<TextMesh> ().characterSize = 1.2f;
			if (Input.GetMouseButtonDown (control.GetComponent<Control> ().mouseButtonSetting)) {
				gameObject.SendMessage ("activate");
				control.SendMessage ("mouseClick");
			}
		} else {
			gameObject.GetComponent<TextMesh> ().characterSize = 1;
			gameObject.GetComponent<TextMesh> ().color = new Color(1, 1, 1);
		}
		pHighLighted = highlighted;
		if (highlighted) {
			// The flag is cleared each frame and stays true only while OnMouseOver keeps setting
			// it again before Update.
			highlighted = false;
		}
	}
}
