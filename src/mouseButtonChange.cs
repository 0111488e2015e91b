/*
 * Each activate toggles between right and left click, starting from left. It updates the label and
 * writes 1 or 0 to Control.mouseButtonSetting, which mouseDetect passes to
 * Input.GetMouseButtonDown.
 */
using UnityEngine;

public class mouseButtonChange : MonoBehaviour {

	bool rightClick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		rightClick = !rightClick;
		if (rightClick) {
			GetComponent<TextMesh>().text = "click : right click";
			GameObject.Find ("masterControl").GetComponent<Control>().mouseButtonSetting = 1;
		} else {
			GetComponent<TextMesh>().text = "click : left click";
			GameObject.Find ("masterControl").GetComponent<Control>().mouseButtonSetting = 0;
		}
	}
	
}
