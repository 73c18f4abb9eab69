/*
 * Runs a countdown mode: the clock starts at 30 seconds, each collected dot adds half a second and
 * sends dragpowerup to the rigidbodyScript object, and play ends either when time runs out, which
 * turns on the player's gravity, or when goalin is called, which scores the remaining milliseconds
 * and saves the higher value under FlyingmodeScore.
 */
using UnityEngine;

public class gameMainRoom1 : MonoBehaviour {
	
	int score;
	int hiscore;
	UILabel labelscore;
	UILabel labeltime;
	UILabel labelclear;
	public AudioClip Sdot;
	public AudioClip Sstart;
	public AudioClip Sclear;
	float timer;
	float waitingTime;
	bool playing;
	Rigidbody playerBody;
	GameObject rigiddrag;
	
	// Use this for initialization
	void Start () {

		audio.PlayOneShot(Sstart);
		labelscore = GameObject.Find("LabelScore").GetComponent<UILabel>();
		labeltime = GameObject.Find("LabelTime").GetComponent<UILabel>();
		labelclear = GameObject.Find("LabelClear").GetComponent<UILabel>();
		playerBody = GameObject.Find("Bip01").GetComponent<Rigidbody>();
		rigiddrag = GameObject.Find("rigidbodyScript");
		score = 0;
		timer = 0;
		waitingTime = 30;
		playing = true;
		labelclear.text= string.Empty;

		hiscore = PlayerPrefs.GetInt("FlyingmodeScore");
		// A missing key reads as 0, which stays as the starting best, so any positive finish sets
		// a record.
		if(hiscore <1)
		{
			hiscore = 0;
		}
		labelscore.text = "hi: " + hiscore;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!playing) return;
		
		waitingTime -= Time.deltaTime;
		labeltime.text = string.Format("{0:F2}",waitingTime);

		if(waitingTime < 0.00f)
		{
			labeltime.text = "Time Over..";
			// waitingTime is negative here, so this is a small negative number, such as -16 for
			// -0.016.
			int timeformint = (int)(waitingTime*1000);
			int rand = Random.Range(1,4);
			string hint = "The dot is extend time.";

			labelclear.text = "time:\n" + timeformint+"\n"+hint;
			
			playerBody.useGravity = true;
			playing = false;
			audio.PlayOneShot(Sclear);
			print("clear");

		}
	
	
	}
	
	public void goalin()
	{
		// Ignores a goal after time over, or a second goal.
		if(!playing) return;

		string timeform = string.Format("{0:F2}",waitingTime);
		int timeformint = (int)(waitingTime*1000);
		if(timeformint > hiscore)
		{
			hiscore = timeformint;
			timeform +="\nnew records;";
		}
		labeltime.text = timeform;
		labelclear.text = "score:\n" + timeformint;
		
		playing = false;
		audio.PlayOneShot(Sclear);
		print("clear");
		PlayerPrefs.SetInt("FlyingmodeScore", hiscore);
		
		
	}
	
	public void addScore(int add)
	{
		score = score + add;
		labelscore.text = "";
		waitingTime +=0.5f;
		audio.PlayOneShot(Sdot);
		rigiddrag.SendMessage("dragpowerup");
		
		if(score >= 98)
		{
		
		}
	}


	
}
