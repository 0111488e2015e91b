using UnityEngine;
using UnityEngine.UI;  //<-- notice

public class creditsBehave : MonoBehaviour {

	bool creditsGo;
	
	public GameObject quitButton;
	
	public GameObject chair;
	
	float alph;
		
	// Use this for initialization
	void Start () {
	
		chair = GameObject.Find("chair");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (chair.transform.position.y>30f) {
			// Latches, so the fade continues even if the chair drops again.
			creditsGo = true;
		}
		
		if (creditsGo) {
			GetComponent<TextMesh>().color = new Color(1f,1f,1f,alph);
			// At 0.003 per frame, alpha passes 1 after 334 frames.
			alph=alph+0.003f;
		}
		
		if (alph>1f) {
			quitButton.SetActive(true);
		}
	
	}
	
}
