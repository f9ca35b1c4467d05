using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Countdown shown as mm:ss. time is in seconds and set in the inspector.
/// </summary>
public class timerscriptt : MonoBehaviour {

	public Text timetext;
	public float time;
	public GameObject level_failed;
	public GameObject timer;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		time -= Time.deltaTime;

		
		
		/////////////////////
		//printing the time//
		/////////////////////
		var minutes = ((int)time / 60);    //########## first we cast the float(time) to int ,,, 1.5f >>any-number<< to int >>(1.5f/60<<which is gonna b in minutes> = 0.025 >> this will get rounded off to 0...
		var seconds = ((int)time % 60);  	//and we do the same thing with seconds but instead >>   this time we do modulus  
		if (time > 0) {
			timetext.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
		}
		else {
			// At zero or below, the failed panel is shown and the timer is hidden.
			level_failed.SetActive(true);
			timer.SetActive(false);
			
		}
		
	}
}
