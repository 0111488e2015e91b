using UnityEngine;

public class gameStarter : MonoBehaviour {

	bool ready;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		// Control.startGame hides the menus and enables gameControl.
		GameObject.Find ("masterControl").SendMessage ("startGame");
	}
}
