using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's scenes as a person would: typed lines through Example.Do, and what they print.
/// </summary>
public abstract class SceneTest
{
	/// <summary>Opens a scene anew, carries out the lines (such as "set coins 50") and runs its first frame.</summary>
	protected static void Start(int scene, params string[] lines)
	{
		Example.Open(scene);
		Run(lines);
		Engine.Frame();
	}
	protected static string Run(params string[] lines)
	{
		return Output(() => Array.ForEach(lines, Example.Do));
	}
	protected static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		Console.SetOut(console);
		return output.ToString();
	}
	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}
	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}
	protected static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}
}
