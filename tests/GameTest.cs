using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example host does, on a fresh save folder, and plays it with the host's
/// commands. What the stand-ins print is kept in output.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly string[] Engine = { "UnityEngine", "UnityEngine.UI", "UnityEngine.Events", "UnityEngine.EventSystems", "UnityEngine.SceneManagement" };

	static Dictionary<FieldInfo, object> statics;

	readonly string data = Path.Combine(Path.GetTempPath(), "racing-tests", Guid.NewGuid().ToString("N"));
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		Launch();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		if (Directory.Exists(data))
		{
			Directory.Delete(data, true);
		}
		Assert.Empty(EngineHost.errors);
	}

	// A new process on the same save folder: every static of the game and its stand-ins as at start.
	protected void Launch()
	{
		if (statics == null)
		{
			Type[] types = typeof(GameContext).Assembly.GetTypes();
			types = types.Concat(types.Select(t => t.BaseType).Where(b => b != null && b.IsConstructedGenericType)).Where(t => !t.IsGenericTypeDefinition && !Engine.Contains(t.Namespace)).ToArray();
			foreach (Type t in types)
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
			}
			statics = types.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)).Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		}
		foreach (KeyValuePair<FieldInfo, object> field in statics)
		{
			field.Key.SetValue(null, field.Value);
		}
		EngineHost.Reset();
		Program.Start(data);
	}

	// The player closes the game and starts it again.
	protected void Restart()
	{
		EngineHost.Broadcast("OnApplicationQuit");
		Launch();
	}

	protected string Do(params string[] lines)
	{
		string said = string.Join("\n", lines.Select(Commands.Run));
		Assert.DoesNotContain("cannot", said);
		return said;
	}

	protected static string Message
	{
		get { return MessageWindow.Instance.txt.text; }
	}

	protected static LineCarControl Car
	{
		get { return GameMgr.Instance.lineCarControl; }
	}

	// Menu, garage, map page, mode page, Play: the race scene with no traffic of its own.
	protected void ToRace(string mode = "btnType0")
	{
		Do("click MenuView.btnPlay", "click CarsView.btnNext", "click MapView.btnNext", "click MapView." + mode, "click MapView.btnPlay", "frames 2");
		GameMgr.Instance.start = false;
		foreach (BoxCollider traffic in UnityEngine.Object.FindObjectsOfType<BoxCollider>().Where(b => b.gameObject != Car.gameObject))
		{
			PoolW.Instance.HideAICar(traffic.gameObject);
		}
	}

	// Traffic coming the other way in the car's lane.
	protected void Crash()
	{
		PoolW.Instance.PlaceCar(Car.transform.position + new Vector3(0f, 0f, 30f), true);
		Do("frames 150");
	}

	protected static void Press(Button button, bool down)
	{
		EventTriggerListener listener = button.GetComponent<EventTriggerListener>();
		if (down)
		{
			listener.OnPointerDown(null);
		}
		else
		{
			listener.OnPointerUp(null);
		}
	}
}
