/*
 * Each activate call flips playing, which sets the label on this TextMesh and mutes or restores
 * the AudioSource on the object named voices; both branches also set helpRevealed on the
 * masterControl object's Control.
 */
using UnityEngine;
using UnityEngine.UI;  //<-- notice

public class voiceChange : MonoBehaviour {

	bool playing;
	
	public GameObject mainMenu;

	// Use this for initialization
	void Start () {
	
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void activate() {
		playing = !playing;
		if (playing) {
			GetComponent<TextMesh>().text = "voices : on";
			// Turning off only sets the volume to zero, so turning back on raises the volume
			// without restarting the clip.
			if (!GameObject.Find("voices").GetComponent<AudioSource>().isPlaying){
				GameObject.Find("voices").GetComponent<AudioSource>().Play();
			}
			GameObject.Find("voices").GetComponent<AudioSource>().volume = 0.1f;

		} else {
			GetComponent<TextMesh>().text = "voices : off";
			GameObject.Find("voices").GetComponent<AudioSource>().volume = 0f;

		}			
		GameObject.Find("masterControl").GetComponent<Control>().helpRevealed = true;
		
	}
	
}
