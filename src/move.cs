/*
 * Walks the active passenger using his NavMeshAgent. moveTo, called by on_destination after the
 * stop wait, starts the walk and sets flag, so Update steers the agent each frame toward the
 * object tagged abc until collider clears flag at pickup. moveDes later sends the same agent to
 * the active sitting point, so it depends on agent having been set by an earlier moveTo.
 */
using UnityEngine;
public class move : MonoBehaviour
{

	public Transform goal;
	public NavMeshAgent agent;
public GameObject obj;
	public Animation anim;
	public Transform goal2;
	public GameObject rcccam;
	public GameObject secondcam;
	GameObject sitting;
	on_destination scr;
	GameObject obj2;

	public bool flag=false;
	// Use this for initialization
	void Start ()
	{
		obj = GameObject.FindWithTag ("man");
		secondcam = GameObject.FindWithTag ("car_cam");
		print (obj.name);
	
		secondcam.SetActive (false);
		obj2 = GameObject.FindWithTag ("abc");
		goal = obj2.transform;
	}
	// Update is called once per frame
	void Update ()
	{
		 obj = GameObject.FindWithTag ("man");
		goal.position = obj2.transform.position;
		if (flag == true) {
			
			agent.destination = goal.position;
		} 
	}

	public void moveTo(){
		print ("Running");
		agent = obj.GetComponent<NavMeshAgent> ();
		obj.GetComponent<Animation> ().Play ("walk");
		flag = true;
		rcccam.SetActive (false);
		secondcam.SetActive (true);
	}
	public void moveDes(){

		sitting = GameObject.FindWithTag ("sitting");
		goal2.position = sitting.transform.position;
		// Invoke finds the method by its string name, so renaming animation would silently drop
		// this delayed walk start.
		Invoke("animation",0.5f);
		agent.destination = goal2.position;
		rcccam.SetActive (false);
		secondcam.SetActive (true);
	}

	void animation(){
		
		obj.GetComponent<Animation> ().Play ("walk");
	
	}
}
