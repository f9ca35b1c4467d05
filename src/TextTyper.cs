/*
 * Types a level's objective into this object's Text one character at a time whenever the object is
 * enabled. SetObjectiveText picks the message from the level number that LevelsScript stored in a.
 * The Level11 and Level12 scene checks then pick their own message, and each chosen message starts
 * a TypeText coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextTyper : MonoBehaviour {

	public AudioClip typeClip;
	string message;
	private string objective_text = string.Empty;

	public Text textComp;
	public LevelsScript script;

	//Delay between each letter
	public float letterPause = 0.05f;

	// Use this for initialization
	void Start () {

	}


	/// <summary>
	/// This gets the text and start typing the out
	/// </summary>
	/// <returns>The text.</returns>


	IEnumerator TypeText () {

		// The Text on this same object replaces whatever was assigned to textComp, and clearing it
		// makes every run start from an empty string.
		textComp = GetComponent<Text>();
		message = objective_text;
		textComp.text = string.Empty;

		foreach (char letter in message.ToCharArray()) {
			textComp.text += letter;
			Debug.Log ("number of times");
			// With letterPause at 0.05, a 90-character message takes about 4.5 seconds of scaled
			// time.
			yield return new WaitForSeconds (letterPause);
		}
	}
	void OnEnable(){

		// Coroutines stop when the object is disabled, so each time the panel is shown the
		// objective is retyped from the beginning.
		SetObjectiveText ();
	}

	public void SetObjectiveText(){
		
		// A value of a outside 1 to 10 starts nothing here, so with a at 0 only the scene checks
		// below can type anything.
		if (script.a == 1) {
			objective_text = "Pick one Passenger from its place and drop it to its destination Place via following the Map.";
			StartCoroutine (TypeText ());
		} else if (script.a == 2) {
			objective_text = " Pick two Passenger from their place and drop it to their destination Place via following the map.";
			StartCoroutine (TypeText ());
		} else if (script.a == 3) {
			objective_text = " Reach befor person's destination place.Pick three Passenger from their place and drop it to their destination Place via following the map.";
			StartCoroutine (TypeText ());
		} else if (script.a == 4) {
			objective_text = " Pick four Passenger from their place and drop it to their destination Place via following the map.";
			StartCoroutine (TypeText ());
		} else if (script.a == 5) {
			objective_text = " Pick five Passenger from their place and drop it to their destination Place via following the map.";
			StartCoroutine (TypeText ());
		} else if (script.a == 6) {
			objective_text = "Save your car from Damage and reach before time to get maximum scores.";
			StartCoroutine (TypeText ());
		} else if (script.a == 7) {
			objective_text = "Pick two passengers from their position and save your car from damage.  ";
			StartCoroutine (TypeText ());
		} else if (script.a == 8) {
			objective_text = "Pick three passengers from their position and save your car from damage.  ";
			StartCoroutine (TypeText ());
		} else if (script.a == 9) {
			objective_text = "Pick four passengers from their position and save your car from damage.  ";
			StartCoroutine (TypeText ());
		} else if (script.a == 10) {
			objective_text = " Save your car from Damages Pick five Passenger from their place and drop it to their destination Place via following the map.";
			StartCoroutine (TypeText ());
		}

		// These checks ignore a, so a matching scene starts its own coroutine whatever a holds.
		if (Application.loadedLevelName == "Level11") {
			objective_text = "shoot 2 stick man running in the streets in a limmited time";
			StartCoroutine (TypeText ());
		}
		if (Application.loadedLevelName == "Level12") {
			objective_text = "stickman sitting near the car to set up bomb " +
				"  you have to shoot before he gets in the car and runs away  ";
			StartCoroutine (TypeText ());
		}

	}
}
