using UnityEngine;

public class ZpositionFix : MonoBehaviour {

	Vector3 myPos;
	Vector3 camPos;
	Camera cam;
	// Use this for initialization
	void Start () {
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each physics step pins the object to z 0 and puts the camera at its x,y with z 5.
	/// </summary>
	void FixedUpdate()
	{
		myPos = gameObject.transform.position;
		myPos.z = 0;
		gameObject.transform.position = myPos;

		camPos = myPos;
		camPos.z = 5;
		cam.transform.position = camPos;
	}
}
