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

		if(other.gameObject.tag == "Player")
		{
			gm.SendMessage("goalin");
		}
	}
}
