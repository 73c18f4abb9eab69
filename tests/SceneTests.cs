/*
 * Drives both scenes through Example's Lay, Frame, Touch and Play, then checks the labels, the
 * stored records and what the scripts do to transforms, rigidbodies and cameras. Each test lays
 * its own scene. Tests that check a record reset it in PlayerPrefs first, because PlayerPrefs and
 * the scene are static and shared across tests.
 */
using System;
using UnityEngine;
using Xunit;
using static Example;
using N = System.Numerics;

// The scenes share static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
	[Fact]
	public void TimeAttackClearsAndKeepsTheRecord()
	{
		PlayerPrefs.SetInt("TimeattackScore", 0);
		Lay(false);
		Frame(0);
		Assert.Equal("hi: 9999999", Label("LabelScore"));
		Assert.Equal(98, Dots().Length);
		// The enemy's collider entering a dot's trigger takes nothing, so the count stays 98.
		Dots()[0].Run("OnTriggerEnter", GameObject.Find("Enemy").GetComponent<Collider>());
		Assert.Equal(98, Dots().Length);
		Play(0.125f, 1);
		Assert.Equal("score: 97", Label("LabelScore"));
		Assert.Equal(97, Dots().Length);
		// This takes the other 97 dots: 98 dots at 0.125 s gives 12.25 s, stored as 12250.
		Play(0.125f);
		Assert.Equal("12.25\nnew record.", Label("LabelTime"));
		Assert.Equal("time:\n12250", Label("LabelClear"));
		Assert.Equal(12250, PlayerPrefs.GetInt("TimeattackScore"));

		Lay(false);
		Frame(0);
		Assert.Equal("hi: 12250", Label("LabelScore"));
		// At 0.25 s a dot the run takes 24.50 s, slower than 12.25, so the record stays 12250.
		Play(0.25f);
		Assert.Equal("24.50", Label("LabelTime"));
		Assert.Equal(12250, PlayerPrefs.GetInt("TimeattackScore"));
	}

	[Fact]
	public void FlyingModeScoresTheTimeLeft()
	{
		PlayerPrefs.SetInt("FlyingmodeScore", 0);
		Lay(true);
		Frame(0);
		Play(1, 1);
		Assert.True(Bip01.GetComponent<Rigidbody>().drag > 0);
		Frame(0);
		Assert.Equal("29.50", Label("LabelTime"));
		Touch(GameObject.Find("Goal"));
		Assert.Equal("score:\n29500", Label("LabelClear"));
		Assert.Equal(29500, PlayerPrefs.GetInt("FlyingmodeScore"));

		Lay(true);
		Frame(0);
		Assert.Equal("hi: 29500", Label("LabelScore"));
		// One second and then the goal gives 29.00, below the stored 29500, so the record is kept.
		Frame(1);
		Touch(GameObject.Find("Goal"));
		Assert.Equal("29.00", Label("LabelTime"));
		Assert.Equal(29500, PlayerPrefs.GetInt("FlyingmodeScore"));
	}

	[Fact]
	public void FlyingModeTimeOverDropsThePlayerAndIgnoresTheGoal()
	{
		PlayerPrefs.SetInt("FlyingmodeScore", 0);
		Lay(true);
		Frame(31);
		Assert.Equal("Time Over..", Label("LabelTime"));
		Assert.True(Bip01.GetComponent<Rigidbody>().useGravity);
		string clear = Label("LabelClear");
		Touch(GameObject.Find("Goal"));
		Assert.Equal(clear, Label("LabelClear"));
		Assert.Equal(0, PlayerPrefs.GetInt("FlyingmodeScore"));
	}

	[Fact]
	public void ChaserTurnsTowardThePlayerAndComesCloser()
	{
		Lay(false);
		Frame(0);
		var enemy = GameObject.Find("Enemy").transform;
		float before = ((N.Vector3)enemy.position).Length();
		// A zero-length frame keeps the game clock still while the chaser gets 100 updates.
		for (int i = 0; i < 100; i++)
			Frame(0);
		Assert.True(enemy.collider.isTrigger);
		Assert.True(((N.Vector3)enemy.position).Length() < before);
		// A dot product above 0.99 puts the enemy's forward within about 8 degrees of the
		// direction to the player.
		Assert.True(N.Vector3.Dot(enemy.forward, N.Vector3.Normalize(Bip01.transform.position - enemy.position)) > 0.99f);
	}

	[Fact]
	public void MouseLookClampsAndTurnsAboutUp()
	{
		// 370 wraps down by 360 to 10, while 70 lies inside the range and is clamped to 60.
		Assert.Equal(10, MouseLook.ClampAngle(370, -360, 360));
		Assert.Equal(60, MouseLook.ClampAngle(70, -60, 60));
		Lay(true);
		Input.axes["Mouse X"] = 1;
		Frame(0);
		Input.axes.Clear();
		Assert.True(Bip01.GetComponent<Rigidbody>().freezeRotation);
		// forward.x of sin(15°) with y at 0 means one frame with Mouse X at 1 turned the player 15
		// degrees about the up axis.
		Assert.Equal(MathF.Sin(MathF.PI / 12), Bip01.transform.forward.x, 4);
		Assert.Equal(0, Bip01.transform.forward.y, 4);
	}

	[Fact]
	public void ZpositionFixPinsThePlayerAndTheCamera()
	{
		Lay(false);
		Bip01.transform.position = new Vector3(1, 2, 3);
		Frame(0);
		Assert.Equal(new Vector3(1, 2, 0), Bip01.transform.position);
		// The player is pinned to z 0, and the camera sits at z 5 over the player's x and y.
		Assert.Equal(new Vector3(1, 2, 5), Camera.main.transform.position);
	}

	[Fact]
	public void UIViewportShowsTheWindowBetweenTwoPoints()
	{
		Lay(false);
		Frame(0);
		var map = GameObject.Find("Map Camera").GetComponent<Camera>();
		// With the main camera over the player at the origin, half-height 3 and an 800 by 600
		// screen, TopLeft (-3, 2) maps to screen (100, 500) and BottomRight (-1, -1) to (300,
		// 200). That gives x 100/800, y 200/600, width 200/800 and height 300/600.
		Assert.Equal(0.125f, map.rect.x, 4);
		Assert.Equal(1 / 3f, map.rect.y, 4);
		Assert.Equal(0.25f, map.rect.width, 4);
		Assert.Equal(0.5f, map.rect.height, 4);
		Assert.Equal(0.5f, map.orthographicSize, 4);
	}
}
