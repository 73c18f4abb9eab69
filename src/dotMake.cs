using UnityEngine;

public class dotMake : MonoBehaviour {

	public GameObject dot;
	Vector3 vec;

	// Use this for initialization
	void Start () 
	{



		// Lays a 10x10 grid from -5 to 4 on x and y, skipping (0,1) and (1,1), leaving 98 dots.
		for(int i= 0; i < 10; i++)
		{
			for(int j= 0; j < 10; j++)
			{
				if((i==5 && j==6)||(i==6 && j==6)){
					continue;}

				vec = new Vector3(i-5,j-5,0);
				Instantiate(dot,vec,Quaternion.identity);

			}
		}
		 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
