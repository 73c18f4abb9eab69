/*
 * Runs a time attack: Update counts elapsed time up while playing, and addScore, once 98 points
 * are collected, stops the clock, keeps the lower millisecond time as the best and saves it under
 * TimeattackScore.
 */
using UnityEngine;

public class gameMain : MonoBehaviour {

	int score;
	int hiscore;
	UILabel labelscore;
	UILabel labeltime;
	UILabel labelclear;
	public AudioClip Sdot;
	public AudioClip Sstart;
	public AudioClip Sclear;
	float timer;
	int waitingTime;
	bool playing;
	Rigidbody playerBody;

	// Use this for initialization
	void Start () {

		audio.PlayOneShot(Sstart);
		labelscore = GameObject.Find("LabelScore").GetComponent<UILabel>();
		labeltime = GameObject.Find("LabelTime").GetComponent<UILabel>();
		labelclear = GameObject.Find("LabelClear").GetComponent<UILabel>();
		playerBody = GameObject.Find("Bip01").GetComponent<Rigidbody>();
		score = 0;
		timer = 0;
		waitingTime = 100;
		playing = true;
		labelclear.text= string.Empty;
		hiscore = PlayerPrefs.GetInt("TimeattackScore");
		// A missing key reads as 0, so the best becomes 9999999 and any first finish counts as a
		// record.
		if(hiscore <1)
		{
			hiscore = 9999999;
		}
		labelscore.text = "hi: " + hiscore;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!playing) return;

		timer += Time.deltaTime;
		labeltime.text = string.Format("{0:F2}",timer);

		// Going past waitingTime only logs a message; play continues.
		if(timer > waitingTime)
		{
			print ("time up");
		}


	}

	public void addScore(int add)
	{
		score = score + add;
		// Shows how many of the 98 points remain.
		labelscore.text = "score: " + (98-score);
		audio.PlayOneShot(Sdot);
		if(score >= 98)
		{
			string timeform = string.Format("{0:F2}",timer);
			// 12.345 seconds becomes 12345, which is compared so that lower is better.
			int timeformint = (int)(timer*1000);
			if(timeformint < hiscore)
			{
				timeform += "\nnew record.";
				hiscore = timeformint;
			}
			
			labeltime.text = timeform;
			labelclear.text = "time:\n" + timeformint;
			labelscore.text = "hi: " + hiscore + "\n" + hiscore;

			playing = false;
			audio.PlayOneShot(Sclear);
			print("clear");
			PlayerPrefs.SetInt("TimeattackScore", hiscore);

		}
	}


}
