using UnityEngine;

public class menuTextChange : MonoBehaviour {

	public string[] names;
	int i;
	// Use this for initialization
	void Start () {
		GetComponent<TextMesh>().text = names [0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		i++;
		// Cycles through the labels. names must be non-empty, since Start reads names[0].
		GetComponent<TextMesh>().text = names [i % names.Length];
	}
}
