/*
 * Switches the car found by tag car between three mobile control modes for UI buttons: steering
 * wheel, accelerometer, or on-screen controls, with mobileController set in every mode. Each
 * handler also sets time scale to 1, which resumes play if it had been paused.
 */
using UnityEngine;

public class handleScript : MonoBehaviour {
	public RCCCarControllerV2 object1;
	public GameObject loading_panel;
	// Use this for initialization
	void Start ()
	{
	
		  
		object1 = GameObject.FindWithTag ("car").GetComponent<RCCCarControllerV2> ();
		print(object1.name);

		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{


	}

	public void steer ()
	{
		
		Time.timeScale = 1;
		object1.steeringWheelControl = true;
		object1.useAccelerometerForSteer = false;
		object1.mobileController = true;

	}

	public void acc ()
	{
		Time.timeScale = 1;

		object1.steeringWheelControl = false;
		object1.useAccelerometerForSteer = true;
		object1.mobileController = true;
	}

	public void mobile ()
	{
		Time.timeScale = 1;
		object1.steeringWheelControl = false;
		object1.useAccelerometerForSteer =false;
		object1.mobileController = true;
	}
}
