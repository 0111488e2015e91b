using UnityEngine;
using UnityEngine.UI;  //<-- notice

public class storyModeTurnOn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only ever sets storyRevealed; nothing here clears it again.
	/// </summary>
	void activate() {
		GameObject.Find("masterControl").GetComponent<Control>().storyRevealed = true;
	}
	
}
