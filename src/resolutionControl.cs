/*
 * Each activate toggles between high and low resolution by removing or restoring the camera Blur.
 * It also sets audioRevealed, which Control's Update applies to reveal the audio options.
 */
using UnityEngine;

public class resolutionControl : MonoBehaviour {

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
		
		high = !high;
		GameObject.Find ("masterControl").GetComponent<Control>().audioRevealed = true;
		if (high) {
			GetComponent<TextMesh> ().text = "resolution : high";
			c.GetComponent<Blur> ().enabled = false;
		} else {
			GetComponent<TextMesh> ().text = "resolution : low";
			c.GetComponent<Blur> ().enabled = true;
		}
	}
}
