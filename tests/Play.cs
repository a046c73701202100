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

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
