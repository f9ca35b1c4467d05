using UnityEngine;

/// <summary>
/// Spawns a copy of envir at its own position and rotation.
/// </summary>
public class enviroment : MonoBehaviour {

	public GameObject envir;
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Runs once per instance of this component.
	/// </summary>
	void Awake(){
	Instantiate (envir,envir.transform.position,envir.transform.rotation) ;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
