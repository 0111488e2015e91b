using UnityEngine;

public class chairStatic : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Each frame both maps get independent vertical offsets within ±0.2.
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(0, Random.Range(-0.2f, 0.2f)));
		GetComponent<Renderer>().material.SetTextureOffset ("_BumpMap", new Vector2(0, Random.Range(-0.2f, 0.2f)));
	
	}
}
