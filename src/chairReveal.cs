/*
 * Each activate raises the "_Height" shader value on the chair, or on the skin and hair when
 * girlTrig is set. When the chair reaches exactly 6, or the skin reaches exactly 7, it sends
 * addStart to masterControl.
 */
using UnityEngine;

public class chairReveal : MonoBehaviour {

	public bool girlTrig;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		if (!girlTrig) {
			GameObject c = GameObject.Find ("chair");
			// The value rises by 0.5 per activation, for example from 0 to 6 on the 12th. Only the
			// activation that lands exactly on 6 reports, so later ones do not count again.
			c.GetComponent<Renderer>().material.SetFloat("_Height", c.GetComponent<Renderer>().material.GetFloat("_Height")+0.5f);
		    if (c.GetComponent<Renderer>().material.GetFloat("_Height") == 6) {
				GameObject.Find ("masterControl").SendMessage ("addStart");
			}
		} else {
			GameObject skin = GameObject.Find ("skin");
			GameObject hair = GameObject.Find ("hair");
			skin.GetComponent<Renderer>().material.SetFloat("_Height", skin.GetComponent<Renderer>().material.GetFloat("_Height")+1.0f);
			hair.GetComponent<Renderer>().material.SetFloat("_Height", hair.GetComponent<Renderer>().material.GetFloat("_Height")+0.1f);
			// Skin rises by 1.0 per activation and hair by 0.1, but only the skin value is tested.
			if (skin.GetComponent<Renderer>().material.GetFloat("_Height") == 7) {
				GameObject.Find ("masterControl").SendMessage ("addStart");
			}
		}
	}
}
