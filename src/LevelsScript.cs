/*
 * Runs level select: it unlocks levels from saved progress, shows the clicked level's objective
 * panel, and then either loads that level or returns to vehicle selection after an ad. get_button
 * stores the clicked button's name in this component's name, and start and ok read it back to
 * build the scene name, so a level button must be pressed before either.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;


public class LevelsScript : MonoBehaviour {

	public GameObject[] Levels;
	public GameObject[] LockedLevels;
	public GameObject[] objective_panel_array;
	public GameObject start_button;

	public int a;
	public int prev;


	public GameObject loading_panel;
	GameObject obj;



		public static int adsCounter = 0;
	// Use this for initialization
	void Start () {
		start_button.GetComponent<Button> ().interactable = false;

		for (int y = 0; y <= 9; y++) {
			
			Levels [y].GetComponent<Button> ().interactable = false;
		}

		// An unset key reads as 0, so level 1 is always open; a saved 3 opens indices 0 to 3,
		// which are levels 1 to 4.
		int lastUnlocked = PlayerPrefs.GetInt ("Levelslocked");
		for (int e = 0; e <= lastUnlocked; e++) {
			
			LockedLevels [e].SetActive (false);
			Levels [e].GetComponent<Button> ().interactable = true;
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}

		Time.timeScale = 1;

	}


	public void get_button(){


		objective_panel_array [prev].SetActive (false);

		// This renames the GameObject. A button named 4 shows panel index 3 and becomes prev for
		// the next click. A non-numeric name makes int.Parse throw.
		name = EventSystem.current.currentSelectedGameObject.name;
		print (name);
		a = int.Parse (name);
		prev = a - 1;


		objective_panel_array [a - 1].SetActive (true);

		start_button.GetComponent<Button> ().interactable = true;


		}

	public void start(){

		loading_panel.SetActive (true);
		Application.LoadLevel ("Level" + name);
	}

	public void back(){

		// adsCounter is static, so it keeps cycling 0, 1, 2 across scene loads, and each call
		// shows one network before the scene loads.
		if (adsCounter == 0) {
			print ("hello");
			if (Advertisement.IsReady ()) {
				print("hello222");

				Advertisement.Show ();
			}

			adsCounter = 1;


		} else if (adsCounter == 1) {
			adsCounter = 2;
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds>().ShowInterstitial ();
		} else if (adsCounter == 2) {
			adsCounter = 0;
			if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
			} else {
				ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
			}
		}





		Application.LoadLevel ("vehicle selection");
	}


	public void ok(){

		obj = GameObject.FindWithTag ("objective");
		obj.SetActive (false);
		loading_panel.SetActive (true);
		Application.LoadLevel ("Level" + name);
	}
}
