using UnityEngine;
using UnityEngine.EventSystems;

public class splash_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Invoke uses the method name, so renaming MainMenu breaks the delayed load.
		Invoke ("MainMenu", 3.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	public void MainMenu ()
	{
		// The scene must be named exactly "Main menu" in build settings.
		Application.LoadLevel ("Main menu");
	}
}
