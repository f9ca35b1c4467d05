/*
 * Sits on the car and runs each passenger's wait-to-park cycle. Awake activates the set at
 * man_index and hides three destination children that collider shows later. Staying in a
 * stop_point trigger fills the parking bar and counts i; at 400 it calls moveTo once, guarded by
 * flag1. The destination does the same with parking2, j and flag2, ending in moveDes. The sitting
 * component resets the counters and flags after each delivery.
 */
using UnityEngine;
using UnityEngine.UI;

public class on_destination : MonoBehaviour {

	public GameObject[] man;
	public GameObject[] stop_point;
	public GameObject[] destination;
	public GameObject[] sitting;
	public int i;
	public int j;
	public bool flag1=true;
	public bool flag2=true;
	public bool flag3=true;
	public move script;
	public GameObject parking;
	public GameObject parking2;
	public Text player_score;
	public int man_index;
	public int array_length;
	public sitting sitting_script;
	
	GameObject obj;
	GameObject van;
	GameObject obj2;
	void Awake(){

		array_length = man.Length;
		print (array_length+"Hello");


		parking.GetComponent<Image> ().fillAmount = 0;
		parking2.GetComponent<Image> ().fillAmount = 0;
		player_score.text= PlayerPrefs.GetInt("score").ToString();

		man [man_index].SetActive (true);
		stop_point [man_index].SetActive (true);
		destination [man_index].SetActive (true);

		destination [man_index].transform.GetChild (0).gameObject.SetActive (false);
		destination [man_index].transform.GetChild (1).gameObject.SetActive (false);
		destination [man_index].transform.GetChild (2).gameObject.SetActive (false);

		sitting [man_index].SetActive (true);


		van = GameObject.FindWithTag ("car");
		 obj = GameObject.FindWithTag ("sitting");
		sitting_script = obj.GetComponent<sitting> ();
		
		
	}
	// Update is called once per frame
	void Update ()
	{
		player_score.text= PlayerPrefs.GetInt("score").ToString();


		obj2 = GameObject.FindWithTag ("destination");
	
	

		}
	
	void OnTriggerStay(Collider obj2){
		
		if (obj2.gameObject.tag == "stop_point") {
			parking.SetActive (true);
			// 0.003125 times 320 is 1, so the bar looks full after 320 calls, but the walk starts
			// only at 400. i is not reset on exit, so time spent in the trigger adds up across
			// visits.
			parking.GetComponent<Image> ().fillAmount += 0.003125f;
			i++;
			
			
		
			
		}
		if (parking.GetComponent<Image>().fillAmount == 1) {
			
			parking.SetActive (false);
			
			
		}
		 
		// OnTriggerStay runs once per physics step for each overlapping collider, so 400 calls is
		// about 8 seconds at a 0.02 second fixed step.
		if (i >= 400 && flag1==true) {
			
			
			print ("Running Next");
			
				parking.SetActive (false);
				script.GetComponent<move>().moveTo();
			parking2.SetActive (true);
			parking2.GetComponent<Image> ().fillAmount = 0;

			
				
			

			flag1 = false;
			
			
		}
		
		
		if (obj2.gameObject.tag == "destination") {
			
			parking2.SetActive (true);
			
			parking2.GetComponent<Image> ().fillAmount += 0.003125f;
			
			j++;
			
			// Unlike i, j is capped at 400, and it too survives leaving the trigger.
			if(j>=400){
				
				j=400;
			}
		}
		
		if (parking2.GetComponent<Image>().fillAmount == 1) {
			
			parking2.SetActive (false);
			
			
		}
		
		if (j >= 400 && flag2==true) {
			
			print("desination");
						man[man_index].SetActive(true);
						man[man_index].transform.parent=null;
						script.GetComponent<move>().moveDes();
						parking.SetActive (true);
			parking.GetComponent<Image> ().fillAmount = 0;
			


			flag2 = false;
			
		}






		



	}
	void OnTriggerExit(Collider obj3){
		
		if (obj3.gameObject.tag == "stop_point") {
			
			
			parking.SetActive (false);
			
		}
		
		if (obj3.gameObject.tag == "destination") {
			
			parking2.SetActive (false);
			
		}
		
	}
	
	
	
}
