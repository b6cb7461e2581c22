// Each test starts the host afresh, with its own PlayerPrefs file, and drives it by the host's commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	protected void Start(string scene, params string[] prefLines)
	{
		File.WriteAllLines(prefs, prefLines);
		Launch(scene);
	}

	/// <summary>Quits the host and starts it again at the scene, on the prefs file as the last run saved it.</summary>
	protected void Restart(string scene)
	{
		Engine.Shutdown();
		Launch(scene);
	}

	/// <summary>A new launch of the game: its statics that outlive scenes start afresh, as in a new process.</summary>
	void Launch(string scene)
	{
		typeof(FacebookManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Soomla.Store.SoomlaStore.ResetForTests();
		FB.ResetForTests();
		Host.Start(prefs, scene);
		Engine.Frame();
	}

	/// <summary>Runs the commands; returns what show and prefs printed.</summary>
	protected List<string> Run(params string[] commands) => commands.SelectMany(Host.Execute).ToList();

	protected static GameObject Find(string name) => Host.Find(name);
	protected static bool Shown(string name) => Host.Find(name) != null;
	protected static T Of<T>(string name) => Host.Find(name).GetComponent<T>();

	public void Dispose()
	{
		Assert.Empty(Engine.Errors);
		File.Delete(prefs);
	}
}
