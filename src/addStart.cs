using UnityEngine;

public class addStart : MonoBehaviour {

	bool did;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		// did makes each object count toward startProgress only once, however often it is clicked.
		if (!did) {
			GameObject.Find ("masterControl").SendMessage ("addStart");
			did = true;
		}
	}
}
