using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static state: one test at a time, each from a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Example.Open();
	}

	protected static HKMonoDevelopSingleton Game { get { return HKMonoDevelopSingleton.Instance; } }

	protected static void Send(string line) { Example.Deliver(line); }

	protected static int Logged(string text) { return Debug.lines.Count(line => line.Contains(text)); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
}
