using UnityEngine;

/// <summary>
/// This script only runs once Control.startGame enables it, so Start places the chair and starts
/// music2 when play begins, not at scene load.
/// </summary>
public class gameControl : MonoBehaviour {

	public GameObject chair;
	public GameObject moon;
	public GameObject moonParticles;
	GameObject music;
	GameObject music2;
	GameObject voices;

	private float spinSpeed;
	private float liftSpeed;
	bool leftShift;
	int partCount;
	// Use this for initialization
	void Start () {
		chair = GameObject.Find ("chair");
		moon = GameObject.Find ("moon");
		moon.GetComponent<Renderer>().enabled=false;
		moonParticles = GameObject.Find ("chair/chairParticles");
		chair.transform.position = new Vector3(0,-4,chair.transform.position.z);
		
		music = GameObject.Find ("music");
		music2 = GameObject.Find ("music2");
		music2.GetComponent<AudioSource> ().Play ();
		voices = GameObject.Find ("voices");
	}
	
	// Update is called once per frame
	void Update () {
		//Using left and right shift for ease of movement. Don't mash it too much!
		if (Input.GetKeyDown (KeyCode.LeftShift)) {
			// leftShift starts false, so the first counted press is right shift. After that the
			// keys must alternate, and repeating the same key is ignored.
			if (leftShift){
			    addSpeed();
			}
		} else if (Input.GetKeyDown (KeyCode.RightShift)){
			if (!leftShift){
			   addSpeed();
			}
		}
		chair.transform.Rotate(0, spinSpeed ,0);	
		// Rotate and Translate apply per frame without deltaTime, so spin and lift speed depend on
		// frame rate.
		chair.transform.Translate(0, liftSpeed, 0);	
	}

	void addSpeed(){
			partCount++;
			leftShift = !leftShift; //Alternate the shift.
			// Starting from 0, spin is 0.001 after one press, then s*1.024+0.001 per press, in
			// degrees per frame. That passes 40 at about the 290th press.
			spinSpeed += spinSpeed*0.024f + 0.001f;
		    // Integer division, so the first three presses emit nothing and emission grows by one
		    // every four presses.
		    moonParticles.GetComponent<ParticleSystem>().Emit(partCount/4);
		    music.GetComponent<AudioSource>().volume -= 0.005f;
		    voices.GetComponent<AudioSource>().volume -= 0.005f;
		    music2.GetComponent<AudioSource>().volume += 0.01f;
		if (partCount == 20) {
			// After 20 presses the back button is removed, so the menus can no longer be reached.
			Destroy(GameObject.Find ("back")); // Make sure player can't escape now.
		}
		// Every press beyond the limit adds more lift, so the climb keeps speeding up.
		if (spinSpeed > 40) {
			liftOff(); // Player has done enough. They'll take off.
		}
			// playClick is handled by Control, which must sit on this same object.
			SendMessage("playClick", true);			
}

	void liftOff(){
		
		liftSpeed += 0.0009f;
		moonParticles.GetComponent<ParticleSystem> ().emissionRate += 5;
		//End of the game.
	}
}
