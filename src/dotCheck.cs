using UnityEngine;

public class dotCheck : MonoBehaviour {

	GameObject gm;

	// Use this for initialization
	void Start () {
	
		gm = GameObject.Find("GM");
	}

	void OnTriggerEnter(Collider other)
	{
		// Only the player takes a dot, and a taken dot is gone, so it counts once.
		if(other.gameObject.tag == "Player")
		{
			gm.SendMessage("addScore", 1);
			Destroy(gameObject);
		}
	}
}
