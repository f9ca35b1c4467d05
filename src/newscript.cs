using UnityEngine;

/// <summary>
/// Holds an Animation reference and has no behaviour of its own.
/// </summary>
public class newscript : MonoBehaviour {

	public Animation anim;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
