/*
 * Base for the tests: the constructor resets the static engine, PlayerPrefs and ad result, so the
 * assembly runs tests one at a time.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host
{
	protected Host()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UnityEngine.Advertisements.Advertisement.result = UnityEngine.Advertisements.ShowResult.Failed;
	}

	/// <summary>
	/// Reuses an existing active object with that name, so repeated names stack components on one
	/// object.
	/// </summary>
	protected static T Add<T>(string name) where T : Component
	{
		var found = GameObject.Find(name);
		return (found ? found : new GameObject(name)).AddComponent<T>();
	}

	protected static string Output(System.Action action)
	{
		var output = new System.IO.StringWriter();
		System.IO.TextWriter before = System.Console.Out;
		System.Console.SetOut(output);
		try { action(); }
		finally { System.Console.SetOut(before); }
		return output.ToString();
	}

	protected static void Run(float seconds)
	{
		// Each step counts as 0.02 s, rounded to the nearest step: Run(1f) takes 50 steps and
		// Run(0.2f) takes 10.
		for (int i = 0; i < Mathf.Floor(seconds / 0.02f + 0.5f); i++) Engine.Step();
	}
}
