using UnityEngine;

public class elementReveal : MonoBehaviour {

	public GameObject target;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		// Flips the target's visibility on each click, so target must be assigned.
		target.SetActive (!target.activeSelf);
	}
}
