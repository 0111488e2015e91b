using UnityEngine;

public class quit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		// Application.Quit does nothing inside the editor.
		Application.Quit ();
	}

}
