using UnityEngine;

public class moonBehave : MonoBehaviour {

	private float t;
	public float sinPow = 1;
	// Use this for initialization
	void Start () {
		t = 3;
	}
	
	// Update is called once per frame
	void Update () {
		t += Time.deltaTime;
		//Surface of moon scrolls.
		float mov = Mathf.Sin (t / 2) * sinPow;
		Vector3 undulate = new Vector3 (0, mov, 0);
		transform.position += undulate;
		
		transform.Rotate (0, 0.3f, 0);
		
		//Swirly material.
		GetComponent<Renderer>().material.SetTextureOffset ("_BumpMap", new Vector2 (t / 40, 0));
	}
}
