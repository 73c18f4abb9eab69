using UnityEngine;

public class rigidbodyScript : MonoBehaviour {

	Rigidbody playerBody;

	// Use this for initialization
	void Start () {

		playerBody = GameObject.Find("Bip01").GetComponent<Rigidbody>();
	}

	// Each dot taken in flying mode raises the player's drag by one step.
	public void dragpowerup()
	{
		playerBody.drag += 0.1f;
	}
}
