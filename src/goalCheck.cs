using UnityEngine;

public class goalCheck : MonoBehaviour {

	GameObject gm;

	// Use this for initialization
	void Start () {
	
		gm = GameObject.Find("GM");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{

		// Sent for any collider entering, whatever its tag.
		gm.SendMessage("goalin");
		if(other.gameObject.tag == "Player")
		{

			
		}
	}
}
