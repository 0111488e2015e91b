using UnityEngine;

public class menuLoader : MonoBehaviour {

	public GameObject targetMenu;
	public bool mainMenu;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void activate(){
		//Shut off the old menu.
		if (!mainMenu) {
			// Submenu mode shows the target and hides the menu that holds this item.
			targetMenu.SetActive (true);
			transform.parent.gameObject.SetActive (false);
		} else {
			// Main mode shows the target first, then hides every active menuGroup object. A target
			// tagged menuGroup would be hidden again.
			targetMenu.SetActive (true);
			GameObject[] mg = GameObject.FindGameObjectsWithTag ("menuGroup");
			foreach (GameObject g in mg) {
					g.SetActive (false);
			}
		}
	}
}
