/*
 * Each activate toggles the "music" source and the sway of the main menu items. When turned on, it
 * starts playback if needed and sets the volume to 1. When turned off, it mutes the source and
 * stops the sway.
 */
using UnityEngine;

public class musicChange : MonoBehaviour {

	bool playing;
	public GameObject mainMenu;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		playing = !playing;
		if (playing) {
			GetComponent<TextMesh> ().text = "music : on";
			foreach (Transform t in mainMenu.transform) {
				// Every direct child of mainMenu is expected to carry a sinMover component.
				t.gameObject.GetComponent<sinMover>().moving = true;
			}
			if (!GameObject.Find("music").GetComponent<AudioSource>().isPlaying){
			   GameObject.Find("music").GetComponent<AudioSource>().Play();
			}
			GameObject.Find("music").GetComponent<AudioSource>().volume = 1;
		} else {
			GetComponent<TextMesh> ().text = "music : off";
			foreach (Transform t in mainMenu.transform) {
				// When stopped, sinMover puts each item back at its starting position.
				t.gameObject.GetComponent<sinMover>().moving = false;
			}
			// The track is muted rather than stopped, so it keeps playing silently.
			GameObject.Find("music").GetComponent<AudioSource>().volume = 0;
		}
	}
}
