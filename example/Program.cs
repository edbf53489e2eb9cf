// The host's part, on the stand-in Unity engine: launches the game as Unity does, runs the frames
// and reads a player's commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Usage = "commands: wait SECONDS, tap [NAME], press NAME, release NAME, escape, land, fall";

	public static void Main()
	{
		Launch();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
		// Unity saves the preferences when the game quits.
		PlayerPrefs.Save();
	}

	/// <summary>Registers the scenes in build order and loads scene 0.</summary>
	public static void Launch()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Launch();
	}

	/// <summary>Runs one command, then tells the scene and where the camera and the player are.</summary>
	public static void Command(string line)
	{
		var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		var name = words.Length > 1 ? words[1] : null;
		float seconds;
		switch (words.FirstOrDefault())
		{
			case "wait":
				if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine(Usage);
					return;
				}
				Engine.Run(seconds);
				break;
			case "tap": Touch(name, true, true); break;
			case "press": Touch(name, true, false); break;
			case "release": Touch(name, false, true); break;
			case "escape":
				Engine.PressKey(KeyCode.Escape);
				Engine.Frame();
				break;
			case "land": Land(); break;
			case "fall": Fall(); break;
			default:
				Console.WriteLine(Usage);
				return;
		}
		var camera = Camera.main;
		var player = GameObject.FindGameObjectWithTag("Player");
		Console.WriteLine("[" + Application.loadedLevelName + "] camera " + (camera == null ? "none" : ((Vector2)camera.transform.position).ToString())
			+ ", player " + (player == null ? "none" : ((Vector2)player.transform.position).ToString()));
	}

	/// <summary>
	/// A press and a release at the point of the screen where the named object shows, through the
	/// first enabled camera that sees it; with no name, the middle of the screen.
	/// </summary>
	static void Touch(string name, bool press, bool release)
	{
		var point = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		if (name != null)
		{
			var target = GameObject.Find(name);
			var camera = target == null ? null : Camera.allCameras.FirstOrDefault(c => Seen(c.WorldToScreenPoint(target.transform.position)));
			if (camera == null)
			{
				Console.WriteLine("no " + name + " in view");
				return;
			}
			point = camera.WorldToScreenPoint(target.transform.position);
		}
		if (press)
		{
			Engine.Press(point);
			Engine.Frame();
		}
		if (release)
		{
			Engine.Release(point);
			Engine.Frame();
		}
	}

	static bool Seen(Vector3 point)
	{
		return point.x >= 0 && point.x <= Screen.width && point.y >= 0 && point.y <= Screen.height;
	}

	/// <summary>
	/// The host's physics for a good jump: the player's speed turns downward for a frame, then it
	/// comes down on the nearest platform above it.
	/// </summary>
	static void Land()
	{
		var player = GameObject.FindGameObjectWithTag("Player");
		if (player == null)
		{
			Console.WriteLine("no player here");
			return;
		}
		var body = player.rigidbody2D;
		body.velocity = new Vector2(body.velocity.x, -player.GetComponent<PlayerControlls>().jumpForce);
		Engine.Frame();
		var feet = GameObject.FindGameObjectWithTag("GroundCheck").transform;
		var platform = GameObject.FindGameObjectsWithTag("Platform").Where(p => p.transform.position.y > feet.position.y + 1f)
			.OrderBy(p => p.transform.position.y).FirstOrDefault();
		if (platform != null)
		{
			var to = platform.transform.position;
			player.transform.position = player.transform.position + new Vector3(to.x - feet.position.x, to.y - feet.position.y, 0);
		}
		Engine.Frame();
	}

	/// <summary>The player drops into the death collider.</summary>
	static void Fall()
	{
		var player = GameObject.FindGameObjectWithTag("Player");
		if (player == null)
		{
			Console.WriteLine("no player here");
			return;
		}
		var death = GameObject.FindGameObjectWithTag("DeathCollider").transform.position;
		player.transform.position = new Vector3(death.x, death.y, player.transform.position.z);
		Engine.Frame();
	}
}
