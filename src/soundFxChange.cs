using UnityEngine;

public class soundFxChange : MonoBehaviour {

	bool on;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		// on starts false, so the first click sets volumeMod to 1. Until then volumeMod keeps its
		// inspector value.
		on = !on;
		if (on) {
			GetComponent<TextMesh> ().text = "sound fx : on";
			GameObject.Find ("masterControl").GetComponent<Control> ().volumeMod = 1;
		} else {
			GameObject.Find ("masterControl").GetComponent<Control>().volumeMod = 0;
			GetComponent<TextMesh> ().text = "sound fx : off";
		}
	}
}
