/*
 * Seat trigger that finishes a delivery. When the passenger enters and more remain, it advances
 * on_destination to the next set: it hides the old set, shows the new one, and resets the wait
 * counters, parking flags, the pickup flag and the cameras. At the last passenger it calls
 * complete on GameStat instead. Each delivery also adds to the saved score.
 */
using UnityEngine;

public class sitting : MonoBehaviour
{

	public GameObject man;
	public GameObject complete_panel;
	public GameStat scri;
	int score;
	public on_destination dest_script;
	public collider collider_script;
	public int dummy;
	public int dummy2;
	public GameObject rccmaincam;
	public GameObject secondcam;

	GameObject obj;
	GameObject obj2;

	void Awake(){
		// Volume is forced to 0 when this loads and, being global, overrides the menu's mute
		// setting.
		AudioListener.volume=0;
		man = GameObject.FindWithTag ("man");
		 obj=GameObject.FindWithTag ("car");
		dest_script=obj.GetComponent<on_destination>();

		obj2 = GameObject.FindWithTag ("abc");
		collider_script=obj2.GetComponent<collider>();
		secondcam = GameObject.FindWithTag ("car_cam");
		
	}

	// Update is called once per frame
	void Update ()
	{
		
		
		}

	void OnTriggerEnter (Collider obje)
	{
		if (obje.gameObject.tag == "man") {
			print (dest_script.man_index);


			// With three passengers, indices 0 and 1 advance to the next set and index 2 completes
			// the level.
			if (dest_script.man_index < dest_script.man.Length-1) {

						dest_script.man_index = dest_script.man_index + 1;

						int m = dest_script.man_index;
						dest_script.man [m - 1].SetActive (false);
						dest_script.stop_point [m - 1].SetActive (false);
						dest_script.destination [m - 1].SetActive (false);
						dest_script.sitting [m - 1].SetActive (false);
						// score keeps this component's own running total, and the whole total is
						// added each time, so a second delivery through the same component saves
						// 1000 more rather than 500.
						score += 500;
						PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + score);
						dest_script.man [m].SetActive (true);

					

						dest_script.stop_point [m].SetActive (true);
						dest_script.destination [m].SetActive (true);
						dest_script.sitting [m].SetActive (true);

						dest_script.destination [m].transform.GetChild (0).gameObject.SetActive (false);
						dest_script.destination [m].transform.GetChild (1).gameObject.SetActive (false);
						dest_script.destination [m].transform.GetChild (2).gameObject.SetActive (false);

				dummy = 1;
				dummy2 = 1;
						dest_script.i = 0;
						dest_script.j = 0;
						dest_script.flag1 = true;
						dest_script.flag2 = true;
						collider_script.flag = true;
						secondcam.SetActive (false);
						rccmaincam.SetActive (true);

				} 
				else {
				scri.complete ();
						score += 500;
						PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + score);
						
				}
		}
		
	}

}
