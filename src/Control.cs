/*
 * Control runs the menus and shared sound for the scene, and other scripts reach it through
 * SendMessage or GetComponent on "masterControl". Start disables gameControl, blurs the camera,
 * caches the menu objects and hides every object tagged "menuGroup". After that, Update shows or
 * hides each cached object every frame to match its public reveal flag. startGame hides the menus
 * and enables gameControl, and addStart counts activations until the start button is revealed.
 */
using UnityEngine;

public class Control : MonoBehaviour {

	public int startProgress;
	public bool helpRevealed;
	public bool startRevealed;
	public bool audioRevealed;
	public bool storyRevealed;
	public bool almost;

	public int mouseButtonSetting;
	public bool shiftEnabled;

	public AudioClip bigClick;
	public AudioClip smallClick;
	public AudioClip tongueClick;
	public int volumeMod;

	GameObject mainMenu;
	GameObject backButton;
	GameObject helpMenu;
	GameObject startButton;
	GameObject audioSettings;
	GameObject storyMenu;
	GameObject almostButton;

	// Use this for initialization
	void Start () {
		//Startup game.
		GetComponent<gameControl>().enabled = false;
		// The camera starts blurred. resolutionControl clears the blur when it is switched to
		// high.
		GameObject.Find ("camera").GetComponent<Blur>().enabled = true;
		
		mouseButtonSetting = 0; // 0 = left, 1 = right

		mainMenu = GameObject.Find ("Main Menu");
		backButton = GameObject.Find ("back");
		helpMenu = GameObject.Find ("Main Menu/Help");
		helpRevealed = false;
		startButton = GameObject.Find ("Main Menu/Start");
		startRevealed = false;
		audioSettings = GameObject.Find("Options Menu/Audio");
		audioRevealed = false;
		storyMenu = GameObject.Find("Help Menu/Story");
		storyRevealed = false;
		almostButton = GameObject.Find ("almost");
		// GameObject.Find only returns active objects, so this object is cached first and hidden
		// afterwards.
		almostButton.SetActive (false);

		//Group prep.
		GameObject[] mg = GameObject.FindGameObjectsWithTag ("menuGroup");
		foreach (GameObject g in mg) {
			g.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (backButton == null) {
			// gameControl destroys back after the 20th shift press.
		} else if (mainMenu.activeSelf) {
			// The back button is hidden on the main menu and shown on every other menu.
			backButton.SetActive(false);
		} else {
			backButton.SetActive(true);
		}
		// These flags are applied again every frame, so other scripts only need to set a flag.
		// Calling SetActive on one of these objects directly would be undone on the next frame.
		if (helpRevealed) {
			helpMenu.SetActive(true);
		} else {
			helpMenu.SetActive (false);
		}
		if (startRevealed) {
			startButton.SetActive(true);
		} else {
			startButton.SetActive(false);
		}
		if (audioRevealed) {
			audioSettings.SetActive(true);
		} else {
			audioSettings.SetActive(false);
		}
		if (storyRevealed) {
			storyMenu.SetActive(true);
		} else {
			storyMenu.SetActive(false);
		}
		if (almost) {
			almostButton.SetActive (true);
		} else {
			almostButton.SetActive(false);
		}
	}

	void playClick(bool big){
		// soundFxChange sets volumeMod to either 0 or 1, which makes this volume either 0 or 0.9.
		GetComponent<AudioSource> ().volume = 0.9f*volumeMod;
		if (big) {
			GetComponent<AudioSource> ().clip = bigClick;
		} else {
			GetComponent<AudioSource> ().clip = smallClick;
		}
		GetComponent<AudioSource>().Play();
}

	void mouseClick(){
		// The tongue click plays at full volume, or is silent when volumeMod is 0.
		GetComponent<AudioSource>().volume = 1*volumeMod;
		GetComponent<AudioSource> ().clip = tongueClick;
		GetComponent<AudioSource>().Play ();
	}

	void startGame(){
		GameObject[] mg = GameObject.FindGameObjectsWithTag ("menuGroup");
		foreach (GameObject g in mg) {
			g.SetActive(false);
		}
		GameObject.FindGameObjectWithTag ("mainMenu").SetActive (false);
		// Enabling gameControl lets its Start run for the first time, because it was disabled
		// before it could run.
		GetComponent<gameControl>().enabled = true;
	}

	void addStart(){
		// On the 6th call the almost button appears. On the 7th call it is hidden and the start
		// button appears, and any later calls leave the start button shown.
		startProgress++;
		if (startProgress == 6) {
			almost = true;
		}
		if (startProgress >= 7) {
			almost = false;
			startRevealed = true;
		}
	}
}
