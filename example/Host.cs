// The host's command loop: what the Unity player and the player's hands do. See README for the commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	const float frame = 0.02f;
	static StringBuilder output = new StringBuilder();

	const string help = @"pref <key> [value]              read, or set, a saved value (PlayerPrefs): the saved game is input
load <scene>                    SceneManager.LoadScene (CarShop, TuningShop, FreeRoam, SceneLoader, MainGarage, WorldProps)
click <Type>.<path> [args...]   call a method (any visibility, as a button's OnClick or a message would); prints what it returns
set <Type>.<path> <value>       set a field or property: number, true/false, x,y,z, a scene object's name, text
show [<Type>.<path>]            no path: every active UILabel as `name: text` (the screen); else that value
trigger|untrigger <object>      the player car enters/leaves that object's trigger
collide|uncollide <object>      the player car starts/stops touching that object
wait <seconds>                  run frames
# ...                           an unquoted # starts a comment, to the end of the line";

	// A new game: nothing saved, no scene, the sample assets registered.
	public static void Start()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Log = message => output.AppendLine(message);
		Engine.SceneBuilder = Scenes.Build;
		Engine.Clear();
		Time.timeScale = 1f;
		PlayerPrefs.DeleteAll();
		SampleAssets.Register();
	}

	public static string Run(string line)
	{
		output.Clear();
		List<string> words = Split(line);
		if (words.Count > 0)
		{
			try { Command(words[0], words.Skip(1).ToList()); }
			catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
			catch (Exception e) { output.AppendLine("error: " + e.Message); }
			Engine.Flush();
		}
		return output.ToString().TrimEnd('\n', '\r');
	}

	static void Command(string name, List<string> args)
	{
		switch (name)
		{
			case "help": output.AppendLine(help); break;
			case "pref": Pref(args); break;
			case "load": SceneManager.LoadScene(args[0]); break;
			case "click": Click(args[0], args.Skip(1).ToList()); break;
			case "set": Set(args[0], string.Join(" ", args.Skip(1))); break;
			case "show": Show(args.Count > 0 ? args[0] : null); break;
			case "trigger": case "untrigger": Engine.Trigger(TheManager.carObject, SceneObject(args[0]), name == "trigger"); break;
			case "collide": case "uncollide": Engine.Collide(TheManager.carObject, SceneObject(args[0]), name == "collide"); break;
			case "wait":
				int frames = Math.Max(1, (int)Math.Round(float.Parse(args[0]) / frame));
				for (int i = 0; i < frames; i++) Engine.RunFrame(frame);
				break;
			default: throw new Exception("unknown command '" + name + "' (try 'help')");
		}
	}

	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		StringBuilder word = null;
		bool quoted = false;
		foreach (char c in line.Trim())
		{
			if (c == '#' && !quoted) break;
			if (c == '"') { quoted = !quoted; word = word ?? new StringBuilder(); continue; }
			if (char.IsWhiteSpace(c) && !quoted) { if (word != null) words.Add(word.ToString()); word = null; continue; }
			(word = word ?? new StringBuilder()).Append(c);
		}
		if (word != null) words.Add(word.ToString());
		return words;
	}

	static void Pref(List<string> args)
	{
		string key = args[0];
		if (args.Count > 1)
		{
			string value = string.Join(" ", args.Skip(1));
			if (System.Text.RegularExpressions.Regex.IsMatch(value, @"^-?(0|[1-9][0-9]*)$")) PlayerPrefs.SetInt(key, int.Parse(value));
			else if (System.Text.RegularExpressions.Regex.IsMatch(value, @"^-?[0-9]+\.[0-9]+$")) PlayerPrefs.SetFloat(key, float.Parse(value));
			else PlayerPrefs.SetString(key, value);
			return;
		}
		if (!PlayerPrefs.HasKey(key)) output.AppendLine(key + ": (not set)");
		else if (PlayerPrefs.GetString(key, null) is string text && text.Contains('\u001f')) output.AppendLine(key + ": " + Format(PlayerPrefsX.GetStringArray(key)));
		else if (PlayerPrefs.GetString(key, null) != null) output.AppendLine(key + ": " + PlayerPrefs.GetString(key));
		else if (PlayerPrefs.GetFloat(key, float.NaN) is float f && !float.IsNaN(f)) output.AppendLine(key + ": " + Format(f));
		else output.AppendLine(key + ": " + PlayerPrefs.GetInt(key));
	}

	#region paths
	static Type FindType(string name)
	{
		foreach (Assembly assembly in new[] { typeof(TheManager).Assembly, typeof(Host).Assembly })
		{
			Type type = assembly.GetTypes().FirstOrDefault(t => t.Name == name);
			if (type != null) return type;
		}
		throw new Exception("no type " + name);
	}

	const BindingFlags any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

	static MemberInfo Member(Type type, string name)
	{
		for (Type t = type; t != null; t = t.BaseType)
		{
			MemberInfo m = (MemberInfo)t.GetField(name, any) ?? t.GetProperty(name, any);
			if (m != null) return m;
		}
		return null;
	}

	static object Get(object target, Type type, string part)
	{
		int bracket = part.IndexOf('[');
		string name = bracket < 0 ? part : part.Substring(0, bracket);
		MemberInfo m = Member(type, name);
		object value;
		if (m != null) value = m is FieldInfo f ? f.GetValue(target) : ((PropertyInfo)m).GetValue(target);
		else if (target is GameObject || target is Component) value = ((target as Component)?.gameObject ?? (GameObject)target).GetComponent(FindType(name));
		else throw new Exception("no member " + type.Name + "." + name);
		if (bracket >= 0) value = ((IList)value)[int.Parse(part.Substring(bracket + 1).TrimEnd(']'))];
		return value;
	}

	// Walks <Type>.<a>.<b>... up to the last part; gives the object that holds it and that part's name.
	static object Resolve(string path, out Type type, out string last)
	{
		string[] parts = path.Split('.');
		type = FindType(parts[0]);
		object target = null;
		bool isStatic = parts.Length > 1 && Member(type, parts[1].Split('[')[0]) is MemberInfo m
			&& (m is FieldInfo f ? f.IsStatic : ((PropertyInfo)m).GetMethod.IsStatic)
			|| parts.Length == 2 && type.GetMethods(any).Any(x => x.Name == parts[1] && x.IsStatic);
		if (!isStatic)
		{
			Type wanted = type;
			target = Engine.Live().Select(g => g.GetComponent(wanted)).FirstOrDefault(c => c != null)
				?? throw new Exception("no live " + type.Name + " in the scene");
		}
		for (int i = 1; i < parts.Length - 1; i++)
		{
			target = Get(target, type, parts[i]) ?? throw new Exception(parts[i] + " is null");
			type = target.GetType();
		}
		last = parts.Length > 1 ? parts[parts.Length - 1] : null;
		return target;
	}

	static GameObject SceneObject(string name)
	{
		return Engine.Live().FirstOrDefault(g => g.name == name)
			?? Engine.Live().FirstOrDefault(g => g.name == name + "(Clone)")
			?? throw new Exception("no object " + name + " in the scene");
	}

	static object Convert(string text, Type type)
	{
		float[] numbers() => text.Split(',').Select(float.Parse).ToArray();
		if (type == typeof(string)) return text;
		if (type == typeof(bool)) return bool.Parse(text);
		if (type.IsEnum) return Enum.Parse(type, text);
		if (type == typeof(Vector3)) { float[] n = numbers(); return new Vector3(n[0], n[1], n[2]); }
		if (type == typeof(Vector2)) { float[] n = numbers(); return new Vector2(n[0], n[1]); }
		if (type == typeof(Color)) { float[] n = numbers(); return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f); }
		if (type == typeof(GameObject)) return SceneObject(text);
		if (typeof(Component).IsAssignableFrom(type)) return SceneObject(text).GetComponent(type);
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
	#endregion

	static void Click(string path, List<string> args)
	{
		object target = Resolve(path, out Type type, out string name);
		MethodInfo method = type.GetMethods(any).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Count)
			?? throw new Exception("no method " + type.Name + "." + name + " with " + args.Count + " argument(s)");
		ParameterInfo[] parameters = method.GetParameters();
		object result = method.Invoke(target, args.Select((a, i) => Convert(a, parameters[i].ParameterType)).ToArray());
		if (result is IEnumerator routine && target is MonoBehaviour behaviour) behaviour.StartCoroutine(routine);
		else if (method.ReturnType != typeof(void)) output.AppendLine(Format(result));
	}

	static void Set(string path, string value)
	{
		object target = Resolve(path, out Type type, out string name);
		MemberInfo m = Member(type, name) ?? throw new Exception("no member " + type.Name + "." + name);
		if (m is FieldInfo f) f.SetValue(target, Convert(value, f.FieldType));
		else ((PropertyInfo)m).SetValue(target, Convert(value, ((PropertyInfo)m).PropertyType));
	}

	static void Show(string path)
	{
		if (path == null)
		{
			foreach (GameObject g in Engine.Live())
				foreach (UILabel label in g.GetComponentsInChildren<UILabel>().Where(l => l.gameObject == g && l.enabled && l.text.Length > 0 && Alpha(l.transform) > 0f))
					output.AppendLine(g.name + ": " + label.text.Replace("\n", " "));
			return;
		}
		object target = Resolve(path, out Type type, out string name);
		output.AppendLine(path + " = " + Format(name == null ? target : Get(target, type, name)));
	}

	// NGUI draws a widget with its own alpha times that of the widgets and panels above it.
	static float Alpha(Transform t)
	{
		float alpha = 1f;
		for (; t != null; t = t.parent)
		{
			UIWidget widget = t.gameObject.GetComponent<UIWidget>();
			UIPanel panel = t.gameObject.GetComponent<UIPanel>();
			alpha *= (widget != null ? widget.alpha : 1f) * (panel != null ? panel.alpha : 1f);
		}
		return alpha;
	}

	static string Format(object value)
	{
		if (value == null || value is UnityEngine.Object o && o == null) return "null";
		if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
		if (value is string s) return s;
		if (value is UnityEngine.Object named) return named.name;
		if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
		return value.ToString();
	}
}
