// The host: it does the engine's part for the scripts in src/ (Unity is not here). It builds a scene
// in code, runs frames, and takes the user's typed commands on standard input; see README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	public const float FrameTime = 1.0f / 60.0f;

	public static void Main()
	{
		Load("Start");
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>Unloads the scene, builds the named one and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Engine.Clear();
		Application.levelToLoad = null;
		if (scene == "Start") Scenes.Start();
		else if (scene == "Scene1") Scenes.Scene1();
		else throw new ArgumentException("no scene " + scene);
		Console.WriteLine("scene " + scene);
		Frame();
	}

	/// <summary>Runs one command, then a frame for all but show; false when the program ends.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string Path(int fromEnd) { return string.Join(" ", words.Skip(1).Take(words.Length - 1 - fromEnd)); }
		try
		{
			switch (words[0])
			{
				case "press": Find(Path(0)).SendMessage("OnPress", true); break;
				case "release": Find(Path(0)).SendMessage("OnPress", false); break;
				case "click":
					GameObject go = Find(Path(0));
					go.SendMessage("OnPress", true);
					go.SendMessage("OnPress", false);
					go.SendMessage("OnClick");
					break;
				case "doubleclick": Find(Path(0)).SendMessage("OnDoubleClick"); break;
				case "drag": Find(Path(2)).SendMessage("OnDrag", new Vector2(Number(words[^2]), Number(words[^1]))); break;
				case "key": Input.Press(Enum.Parse<KeyCode>(words[1])); break;
				case "set": Set(words.Length == 3 ? null : Find(Path(2)), words[^2], words[^1]); break;
				case "show": Show(Find(Path(0))); return true;
				case "wait":
					for (int i = (int)Math.Max(1, Math.Round(Number(words[1]) / FrameTime)); i > 1; i--)
						if (!Frame()) return false;
					break;
				case "audio": Audio(Find(Path(1)), Number(words[^1])); return true;
				case "quit": return false;
				default: Console.WriteLine("commands: press|release|click|doubleclick PATH, drag PATH DX DY, key NAME, set [PATH] Component.member VALUE, show PATH, wait SECONDS, audio PATH SECONDS, quit"); return true;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine(e.Message);
			return true;
		}
		return Frame();
	}

	/// <summary>One frame, then the level load or quit that a script asked for.</summary>
	private static bool Frame()
	{
		Engine.Frame(FrameTime);
		if (Application.quitRequested)
		{
			Console.WriteLine("quit");
			return false;
		}
		if (Application.levelToLoad != null) Load(Application.levelToLoad);
		return true;
	}

	/// <summary>A name as GameObject.Find takes it, then /Child steps.</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		Transform t = GameObject.Find(names[0])?.transform;
		foreach (string name in names.Skip(1))
			t = t?.FindChild(name);
		return t?.gameObject ?? throw new ArgumentException("no object " + path);
	}

	private static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	private static void Set(GameObject go, string member, string value)
	{
		string[] parts = member.Split('.');
		object target = go?.components.FirstOrDefault(c => Names(c.GetType()).Contains(parts[0]));
		Type type = target?.GetType() ?? typeof(Host).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no component " + parts[0]);
		MemberInfo m = type.GetMember(parts[1]).FirstOrDefault() ?? throw new ArgumentException("no member " + member);
		if (m is FieldInfo f) f.SetValue(target, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
		else if (m is PropertyInfo p) p.SetValue(target, Convert.ChangeType(value, p.PropertyType, CultureInfo.InvariantCulture));
	}

	private static string[] Names(Type type)
	{
		return type == null ? new string[0] : Names(type.BaseType).Append(type.Name).ToArray();
	}

	/// <summary>Prints each component's public fields and properties, its own and those of the NGUI or
	/// script classes below it.</summary>
	private static void Show(GameObject go)
	{
		Console.WriteLine($"{go.name}{(go.activeInHierarchy ? "" : " (inactive)")} at {go.transform.localPosition} scale {go.transform.localScale}");
		foreach (Component c in go.components.Where(c => !(c is Transform)))
		{
			var values = c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
				.Where(m => m.DeclaringType.Namespace == null || m.DeclaringType == typeof(AudioSource) || m.DeclaringType == typeof(Behaviour))
				.Select(m => m is FieldInfo f ? $"{m.Name}={Format(f.GetValue(c))}" : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? $"{m.Name}={Format(p.GetValue(c))}" : null);
			Console.WriteLine($"  {c.GetType().Name}: {string.Join(" ", values.Where(v => v != null))}");
		}
	}

	private static object Format(object value)
	{
		return value is Component c ? c.gameObject.name : value is System.Collections.ICollection list ? $"[{list.Count}]" : value;
	}

	/// <summary>Feeds a 50 ms tone burst, then silence, through the object's OnAudioFilterRead in the
	/// DSP's stereo buffers, as the audio thread does, and prints the output's peak for each 50 ms.</summary>
	private static void Audio(GameObject go, float seconds)
	{
		int rate = AudioSettings.outputSampleRate, window = rate / 20, frames = (int)(seconds * rate);
		AudioSettings.GetDSPBufferSize(out int bufferLength, out int numBuffers);
		float[] peaks = new float[(frames + window - 1) / window];
		float[] data = new float[bufferLength * 2];
		for (int start = 0; start < frames; start += bufferLength)
		{
			for (int i = 0; i < bufferLength; i++)
				data[2 * i] = data[2 * i + 1] = start + i < window ? 0.5f * (float)Math.Sin(2 * Math.PI * 440 * (start + i) / rate) : 0.0f;
			foreach (Component c in go.components)
				Engine.Call(c, "OnAudioFilterRead", data, 2);
			for (int i = 0; i < bufferLength && start + i < frames; i++)
				peaks[(start + i) / window] = Math.Max(peaks[(start + i) / window], Math.Abs(data[2 * i]));
		}
		for (int w = 0; w < peaks.Length; w++)
			Console.WriteLine(FormattableString.Invariant($"{w * 0.05:0.00}s peak {peaks[w]:0.000}"));
	}
}
