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

	// Resets the engine stand-in, runs before (saved prefs, screen size) and loads the scene (none for null).
	public static void Start(string scene, Action before = null)
	{
		EngineLoop.Reset();
		Scenes.Register();
		output = new StringWriter();
		Console.SetOut(output);
		if (before != null)
			before();
		if (scene != null)
			EngineLoop.LoadNow(scene);
	}

	// Loads a scene made by build, so Awake runs after the fields are set, as in a scene load.
	public static void Scene(string name, Action build)
	{
		Start(null);
		EngineLoop.SceneBuilders[name] = build;
		EngineLoop.LoadNow(name);
	}

	public static void Touch(float x, float y, TouchPhase phase)
	{
		Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(x, y), phase = phase });
		EngineLoop.Frame();
	}

	public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	// Typed lines, as a player gives them to the example host.
	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Host.Command(line);
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }
}
