// Plays the engine's part: lays out each scene as the scripts look it up, runs frames and moves the player into triggers.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Holds each object that has already had Start, so that Frame calls Start once per object; Lay
	/// clears it along with the scene.
	/// </summary>
	static HashSet<GameObject> started = new HashSet<GameObject>();
	/// <summary>
	/// These are the names of the three UILabel objects that Lay places and that Show prints, in
	/// this order.
	/// </summary>
	static string[] labels = { "LabelScore", "LabelTime", "LabelClear" };
	/// <summary>
	/// The player object, set by each Lay; Touch moves it and hands its Collider to the trigger.
	/// </summary>
	public static GameObject Bip01;

	/// <summary>
	/// Creates the object at (x, y, 0) and adds the components in the given order. The GameObject
	/// constructor already puts it in the scene.
	/// </summary>
	static GameObject Place(string name, float x, float y, params Type[] components)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		foreach (var c in components)
			g.AddComponent(c);
		return g;
	}

	/// <summary>
	/// flying picks gameMainRoom1 and adds a player without gravity, MouseLook, rigidbodyScript and
	/// a goal at (0, 6). Otherwise the scene gets gameMain, ZpositionFix, an enemy at (4, 4) and a
	/// map camera.
	/// </summary>
	public static void Lay(bool flying)
	{
		GameObject.scene.Clear();
		started.Clear();
		// The game script is the first MonoBehaviour on GM, because Transform and AudioSource are
		// plain Components.
		var game = Place("GM", 0, 0, flying ? typeof(gameMainRoom1) : typeof(gameMain), typeof(AudioSource)).GetComponent<MonoBehaviour>();
		// The clips are set through reflection by field name, so both game scripts need public
		// fields with these names.
		foreach (var clip in new[] { "Sdot", "Sstart", "Sclear" })
			game.GetType().GetField(clip).SetValue(game, new AudioClip { name = clip });
		foreach (var label in labels)
			Place(label, 0, 0, typeof(UILabel));
		Bip01 = Place("Bip01", 0, 0, typeof(Rigidbody), typeof(Collider));
		Bip01.tag = "Player";
		Bip01.GetComponent<Rigidbody>().useGravity = !flying;
		Place("Main Camera", 0, 0, typeof(Camera)).tag = "MainCamera";
		Camera.main.orthographicSize = 3;
		var dot = Place("dot", 0, 0, typeof(Collider), typeof(dotCheck));
		// Destroy only drops the object from the scene list. So the template gets no Start or
		// updates, yet dotMake can still copy it.
		GameObject.Destroy(dot); // a prefab: kept out of the scene
		Place("dotMake", 0, 0, typeof(dotMake)).GetComponent<dotMake>().dot = dot;
		if (flying)
		{
			Bip01.AddComponent(typeof(MouseLook));
			Place("rigidbodyScript", 0, 0, typeof(rigidbodyScript));
			Place("Goal", 0, 6, typeof(Collider), typeof(goalCheck));
			return;
		}
		Bip01.AddComponent(typeof(ZpositionFix));
		Place("Enemy", 4, 4, typeof(Collider), typeof(chaser));
		var map = Place("Map Camera", 0, 0, typeof(Camera), typeof(UIViewport)).GetComponent<UIViewport>();
		map.topLeft = Place("TopLeft", -3, 2).transform;
		map.bottomRight = Place("BottomRight", -1, -1).transform;
	}

	// One frame: Start on each object new to the scene, then the updates in the engine's order.
	public static void Frame(float deltaTime)
	{
		Time.deltaTime = deltaTime;
		// Count is read again on each pass, so objects that a Start adds in this frame are started
		// in this frame too. started.Add is false for objects already started.
		for (int i = 0; i < GameObject.scene.Count; i++)
			if (started.Add(GameObject.scene[i]))
				GameObject.scene[i].Run("Start");
		foreach (var method in new[] { "FixedUpdate", "Update", "LateUpdate" })
			foreach (var g in GameObject.scene.ToArray())
				g.Run(method);
	}

	// Stands for the physics: the player put on a trigger.
	public static void Touch(GameObject trigger)
	{
		// The player is moved first, so trigger scripts that read positions see it on the trigger.
		Bip01.transform.position = trigger.transform.position;
		trigger.Run("OnTriggerEnter", Bip01.GetComponent<Collider>());
	}

	public static string Label(string name) => GameObject.Find(name).GetComponent<UILabel>().text;

	/// <summary>
	/// Instantiate names copies with "(Clone)", and the template is out of the scene, so only
	/// placed dots count.
	/// </summary>
	public static GameObject[] Dots() => GameObject.scene.Where(g => g.name == "dot(Clone)").ToArray();

	// Takes each dot, one frame of step seconds before each.
	public static void Play(float step, int dots = 98)
	{
		// The dot list is taken once. With the default of 98 dots at 0.125 s each, the clock runs
		// 98 × 0.125 = 12.25 s.
		foreach (var dot in Dots().Take(dots))
		{
			Frame(step);
			Touch(dot);
			Show();
		}
	}

	/// <summary>
	/// The second line depends on the scene. An enemy means time attack, which shows the enemy, the
	/// camera and the map rect. Without one, it shows the player's drag and gravity.
	/// </summary>
	static void Show()
	{
		Console.WriteLine(string.Join(" | ", labels.Select(l => Label(l).Replace("\n", " / "))));
		var enemy = GameObject.Find("Enemy");
		var body = Bip01.GetComponent<Rigidbody>();
		Console.WriteLine(enemy ? "enemy " + enemy.transform.position + ", camera " + Camera.main.transform.position + ", map " + GameObject.Find("Map Camera").GetComponent<Camera>().rect
			: "Bip01 drag " + body.drag + ", gravity " + body.useGravity);
	}

	static void Main()
	{
		foreach (var step in new[] { 0.125f, 0.25f })
		{
			Console.WriteLine("== time attack, " + step + " s a dot");
			Lay(false);
			// A zero-length frame runs each Start without moving the clock.
			Frame(0);
			Show();
			Play(step);
		}
		Console.WriteLine("== flying mode");
		Lay(true);
		Frame(0);
		Input.axes["Mouse X"] = 1;
		Input.axes["Mouse Y"] = 0.5f;
		Play(1, 3);
		Input.axes.Clear();
		Frame(1);
		Touch(GameObject.Find("Goal"));
		Show();
		Console.WriteLine("== flying mode past 30 s, then the goal");
		Lay(true);
		// One 31-second frame, so the time is over before the goal is touched.
		Frame(31);
		Show();
		Touch(GameObject.Find("Goal"));
		Show();
	}
}
