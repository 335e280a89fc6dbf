using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from an empty scene, with the game's scenes and assets registered as the
/// start registers them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		EngineHost.Reset ();
		Program.Register ();
	}

	protected static T Find<T> () where T : Component => (T)Object.FindObjectsOfType (typeof(T))[0];

	protected static void Click (string label)
	{
		EngineHost.Click (label);
		EngineHost.Frame ();
		Assert.True (EngineHost.ClickHandled, label);
	}
}
