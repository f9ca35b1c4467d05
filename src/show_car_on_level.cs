/*
 * Shows only the car named by the saved player string: car1 to car5 activates players index 0 to 4
 * and hides the other four, so players needs at least five entries. Any other stored value, or
 * none, changes nothing, and every car keeps the active state it has in the scene.
 */
using UnityEngine;

public class show_car_on_level : MonoBehaviour {


	public GameObject [] players;
	
	void Awake(){
		
			if (PlayerPrefs.GetString ("player") == "car1") {
				
				players [0].SetActive (true);
				players [1].SetActive (false);
				players [2].SetActive (false);
				players [3].SetActive (false);
				players [4].SetActive (false);
			}
			if (PlayerPrefs.GetString ("player") == "car2") {
				
				players [1].SetActive (true);
				players [0].SetActive (false);
				players [2].SetActive (false);
				players [3].SetActive (false);
				players [4].SetActive (false);
			}
			if (PlayerPrefs.GetString ("player") == "car3") {
				
				players [2].SetActive (true);
				players [0].SetActive (false);
				players [1].SetActive (false);
				players [3].SetActive (false);
				players [4].SetActive (false);
			}
			if (PlayerPrefs.GetString ("player") == "car4") {
				
				players [3].SetActive (true);
				players [0].SetActive (false);
				players [1].SetActive (false);
				players [2].SetActive (false);
				players [4].SetActive (false);
			}
		if (PlayerPrefs.GetString ("player") == "car5") {
			
			players [4].SetActive (true);
			players [0].SetActive (false);
			players [1].SetActive (false);
			players [2].SetActive (false);
			players [3].SetActive (false);
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
