using UnityEngine;

public class sinMover : MonoBehaviour {

	public bool moving;
	public bool lefter;
	float offset;
	Vector3 origPos;
	// Use this for initialization
	void Start () {
		offset = Random.Range (0f, 100f);
		origPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (moving) {
			// x is set absolutely to a sine between -1 and 1, ignoring the original x. The random
			// offset desynchronises items.
			transform.position = new Vector3(Mathf.Sin (Time.time + offset/2), transform.position.y, transform.position.z);
		} else {
			// Stopping snaps the item back to where it started.
			transform.position = origPos;
		}
	}
}
