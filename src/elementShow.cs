using UnityEngine;
using UnityEngine.UI;

public class elementShow : MonoBehaviour {

	public GameObject target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void activate() {
		// Hides only rendering; the target's colliders and scripts stay active.
		target.GetComponent<Renderer>().enabled = !target.GetComponent<Renderer>().enabled;
	}
	
}
