/*
 * Damage meter: any collision except with destination, stop_point or terrain takes 0.125 off the
 * full power bar. The eighth hit reaches 0 and calls failed, and because fillAmount is clamped at
 * 0, every later hit calls it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class van_collider : MonoBehaviour {

	public GameObject power;
	public GameStat script;


	// Use this for initialization
	void Start () {
		power.GetComponent<Image> ().fillAmount = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision obj){

		if (obj.gameObject.tag != "destination" && obj.gameObject.tag != "stop_point" && obj.gameObject.name != "terrain") {

			power.GetComponent<Image> ().fillAmount -= 0.125f;


			if (power.GetComponent<Image> ().fillAmount == 0) {
				
			script.failed();
			}
		
			print ("I am");
	}
	}
}
