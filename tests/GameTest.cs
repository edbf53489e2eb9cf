using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the example does, with no saved preferences, and keeps what it prints.</summary>
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
	}

	protected static void Launch(params string[] commands)
	{
		Program.Launch();
		Run(commands);
	}

	protected static void Run(params string[] commands)
	{
		foreach (var command in commands)
			Program.Command(command);
	}

	/// <summary>Launches, then plays into the level, which is loaded but not yet started.</summary>
	protected static void EnterLevel()
	{
		Launch("wait 3.5", "tap PlayButton", "wait 0.46");
	}

	/// <summary>What was printed since the last call.</summary>
	protected string Printed()
	{
		var printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	protected static GameObject[] Platforms { get { return GameObject.FindGameObjectsWithTag("Platform"); } }

	protected static GameObject Top { get { return Platforms.OrderBy(p => p.transform.position.y).Last(); } }

	protected static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
}
