using UnityEngine;
using UnityEngine.UI;  //<-- notice

public class textReveal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Local-space drift of 0.0001 per frame, so speed follows frame rate.
		transform.Translate(0f,0.0001f,0f);
	
	}
	
	void activate() {
		// Visits direct children only and shows every one.
		foreach (Transform wordPiece in transform) {
			if (Random.value<0.5f) {
				wordPiece.gameObject.SetActive(true);
			} else {
				wordPiece.gameObject.SetActive(true);
			}
		}
	}
	
	
	
}
