using UnityEngine;

public class colorControl : MonoBehaviour {

	public bool high;

	// Use this for initialization
	void Start () {
		high = false;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		GameObject c = GameObject.Find ("camera");

		// high starts false, so the first click turns colour on by disabling the grayscale effect.
		high = !high;
		if (high) {
			GetComponent<TextMesh> ().text = "color : on";
			c.GetComponent<GrayscaleEffect> ().enabled = false;
		} else {
			GetComponent<TextMesh> ().text = "color : off";
			c.GetComponent<GrayscaleEffect>().enabled = true;
		}
	}
}
