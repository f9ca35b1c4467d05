using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Vehicle select screen. Car buttons must be named "car1" to "car5", because show_car_on_level reads
/// the saved name.
/// </summary>
public class vehicle_selection : MonoBehaviour {

	public void get_car(){

		PlayerPrefs.SetString ("player", EventSystem.current.currentSelectedGameObject.name);
		Application.LoadLevel ("Level Selection");
	}
}
