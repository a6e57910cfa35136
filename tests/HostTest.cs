using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh: the static fields as a new process has them, the start scene
/// loaded by the host, and what the program prints kept in Log.
/// </summary>
public abstract class HostTest
{
	private readonly StringWriter log = new StringWriter();

	protected HostTest()
	{
		// A new process: the scripts' statics at their defaults, with their arrays and lists emptied.
		foreach (FieldInfo field in typeof(Host).Assembly.GetTypes().Where(t => t.Namespace == null)
			.SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Where(f => !f.IsLiteral && !f.IsInitOnly))
		{
			if (field.GetValue(null) is IList list) list.Clear();
			else field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		}
		Application.quitRequested = false;
		Console.SetOut(log);
		Host.Load("Start");
	}

	protected string Log { get { return log.ToString(); } }

	protected void StartScene1() { Run("press StartButton"); }

	protected bool Run(params string[] lines)
	{
		return lines.All(Host.Run);
	}

	/// <summary>Runs one frame.</summary>
	protected void Frame() { Run("wait 0"); }

	protected static T Get<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }

	protected static float[] Presets(Func<AudioSource, float> value)
	{
		return Enumerable.Range(1, 8).Select(i => value(Get<AudioSource>("Preset" + i))).ToArray();
	}
}
