using UnityEngine;

public class rigidbodyScript : MonoBehaviour {

	Rigidbody west;

	// Use this for initialization
	void Start () {

		west = GameObject.Find("Bip01").GetComponent<Rigidbody>();
	}

	// Each dot taken in flying mode raises the player's drag by one step.
	public void dragpowerup()
	{
		west.drag += 0.1f;
	}
}
