using UnityEngine;

public class chaser : MonoBehaviour {
	Transform target;
	Vector3 vec;
	/// <summary>
	/// Applied per Update call, so this is distance per frame.
	/// </summary>
	float speed = 0.01f;

	// Use this for initialization
	void Start () {
		// A trigger passes through the player; contact arrives only through OnTriggerEnter.
		collider.isTrigger = true;
		// Needs an object named Bip01 in the scene at start.
		target = GameObject.Find("Bip01").transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// 徐々に回転して追尾
		transform.rotation = Quaternion.Slerp(transform.rotation ,Quaternion.LookRotation(target.position - transform.position),0.07f);
		
		// 前進
		transform.position += transform.forward * speed;

	}

	void OnTriggerEnter(Collider other)
	{

		if(other.gameObject.tag == "Player")
		{
			
		}
	}

}
