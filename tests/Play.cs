// Shared by the tests: a fresh world with the example's scene builders and the game's output captured.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static StringWriter output = new StringWriter();

	public static string Output { get { return output.ToString(); } }

	// Resets the engine stand-in and loads the scene (none for null).
	public static void Start(string scene)
	{
		EngineLoop.Reset();
		Scenes.Register();
		output = new StringWriter();
		Console.SetOut(output);
		if (scene != null)
			EngineLoop.LoadNow(scene);
	}

	// Typed lines, as a player gives them to the example host.
	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Command(line);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
}
