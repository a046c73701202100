// Plays the example's scenes through the host, as a player types commands.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly StringWriter Output = new StringWriter();
	public readonly Host Host;

	public Play(string scene)
	{
		Host = new Host(Output);
		Host.Start(scene);
	}

	public Play Do(params string[] commands)
	{
		foreach (string c in commands) Host.Run(c);
		return this;
	}

	// Runs frames until the condition holds, for at most that long; false if it never did.
	public bool Until(System.Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds; t += Engine.FrameTime)
		{
			if (condition()) return true;
			Host.Frame();
		}
		return condition();
	}

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
