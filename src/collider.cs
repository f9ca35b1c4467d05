/*
 * Handles the pickup. When an object tagged man enters this trigger while flag is set, he is
 * parented to the car and hidden, and the stop marker is hidden. The destination's first three
 * children are shown, the walk-following in move stops, and the view returns to the main car
 * camera. flag then stays false until the sitting component sets it back for the next passenger.
 */
using UnityEngine;


public class collider : MonoBehaviour
{

	public GameObject van;
	public GameObject rcccam;
	public GameObject secondcam;
	public int i;
	public GameObject map;
	public GameObject man;
	public on_destination dest_script;
	public move  move_scr;
	GameObject obj1;
	GameObject obj2;

	public bool flag=true;

	// Use this for initialization
	void Awake ()
	{
		
		van = GameObject.FindWithTag ("car");
	
		dest_script= van.GetComponent<on_destination> ();
		secondcam = GameObject.FindWithTag ("car_cam");

		
}

	void Update(){
		
			// These are looked up every frame because only the current passenger's markers are
			// active, and FindWithTag finds only active objects.
			obj1 = GameObject.FindWithTag ("stop_point");
			obj2 = GameObject.FindWithTag ("destination");

		
		

}
	void OnTriggerEnter (Collider obj)
	{if (obj.gameObject.tag == "man" && flag==true) {


		print ("OnCollision");
		obj.transform.parent = van.transform;
		print ("Hello");
		obj.gameObject.SetActive (false);
		obj1.SetActive (false);
		obj2.transform.GetChild (0).gameObject.SetActive(true);
		obj2.transform.GetChild (1).gameObject.SetActive(true);
		obj2.transform.GetChild (2).gameObject.SetActive(true);
		move_scr.flag = false;
		secondcam.SetActive (false);
		rcccam.SetActive (true);
		flag = false;
		map.SetActive (true);
		}
	}



}
