// The host's part of the engine: builds each scene in code, runs the frames and passes the
// player's input in, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Play
{
	/// <summary>
	/// Index 0 is Intro, 1 is Menu and 2 through 11 are Level1 through Level10, so a level's index
	/// is its number plus one; Build and Print both look scenes up by this index.
	/// </summary>
	public static readonly string[] Scenes = new[] { "Intro", "Menu" }.Concat(Enumerable.Range(1, 10).Select(i => "Level" + i)).ToArray();

	// No scene files: each scene's objects are made here, and missing art is blank.
	public static void Build(int index)
	{
		// Every index from 2 up builds the same layout; only the Goal's target name depends on the
		// index.
		if (index == 0)
		{
			new GameObject("BgScript", typeof(SoundScript));
			new GameObject("Logo", typeof(Renderer), typeof(Show_Ex));
		}
		else if (index == 1)
		{
			((menu)new GameObject("MenuBall", typeof(Rigidbody)).AddComponent(typeof(menu))).Tex = new Texture();
			new GameObject("Camera", typeof(Level_Menu));
		}
		else
		{
			new GameObject("Board", typeof(Rigidbody), typeof(Collider), typeof(BigRotate));
			((localRot)new GameObject("Spinner").AddComponent(typeof(localRot))).LocRot = new Vector3(0, 90, 0);
			new GameObject("Player", typeof(Collider)) { tag = "Player" };
			((LevelEnd)new GameObject("Goal", typeof(Collider)).AddComponent(typeof(LevelEnd))).ToLevel = "Level" + index;
			new GameObject("Marker") { tag = "Finish" };
			new GameObject("KillZone", typeof(Collider), typeof(ONTriggerStart));
		}
	}

	public static void Start()
	{
		// Clearing the live list first lets Start be called again to build a fresh world, as the
		// tests do before each scenario.
		GameObject.live.Clear();
		Application.levels = Scenes;
		Application.build = Build;
		Application.Load(0);
	}

	public static void Command(string line)
	{
		// Runs of spaces are dropped, so a blank line yields no words, FirstOrDefault gives null
		// and no case matches.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case "step":
				// A count of zero or less runs no frames; a missing count throws
				// IndexOutOfRangeException, which Main ignores.
				for (int i = int.Parse(w[1]); i > 0; i--)
				{
					Application.Frame();
				}
				break;
			case "axis":
				Input.axes["Horizontal"] = float.Parse(w[1]);
				Input.axes["Vertical"] = float.Parse(w[2]);
				break;
			case "touch":
				// Fewer than three words clears all touches; otherwise the list becomes exactly
				// one touch carrying that delta.
				Input.touches = w.Length < 3 ? new Touch[0] : new[] { new Touch { deltaPosition = new Vector2 { x = float.Parse(w[1]), y = float.Parse(w[2]) } } };
				break;
			case "click":
				GUI.click = new Vector2 { x = float.Parse(w[1]), y = float.Parse(w[2]) };
				Application.Frame();
				break;
			case "enter":
				GameObject trigger = GameObject.Find(w[1]);
				Component coll = GameObject.Find(w[2])?.GetComponent(typeof(Collider));
				// An unknown name or an object without a collider is ignored, like any other bad line.
				if (trigger != null && coll != null)
				{
					// Iterating a copy lets a handler change the object's components without
					// breaking the loop.
					foreach (Component c in trigger.components.ToArray())
					{
						c.Send("OnTriggerEnter", coll);
					}
				}
				Application.Frame();
				break;
		}
	}

	public static void Print()
	{
		Console.WriteLine($"Level {Application.loadedLevel} {Scenes[Application.loadedLevel]}");
		foreach (GameObject o in GameObject.live)
		{
			Rigidbody body = (Rigidbody)o.GetComponent(typeof(Rigidbody));
			Renderer look = (Renderer)o.GetComponent(typeof(Renderer));
			Console.WriteLine($"  {o.name} position {o.transform.position} rotation {o.transform.eulerAngles}" + (body == null ? "" : $" angularVelocity {body.angularVelocity}") + (look == null ? "" : $" alpha {look.material.color.a:0.##}"));
		}
		foreach (var (kind, text, rect) in GUI.drawn)
		{
			Console.WriteLine($"  {kind} \"{text}\" {rect}");
		}
	}

	public static void Main()
	{
		// Invariant culture makes float.Parse and the printed numbers use a dot as the decimal
		// separator on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start();
		Print();
		for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
		{
			try
			{
				Command(line);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
			{
				// A line with missing or bad numbers is ignored.
			}
			Print();
		}
		if (Application.quit)
		{
			Console.WriteLine("The game quit.");
		}
	}
}
