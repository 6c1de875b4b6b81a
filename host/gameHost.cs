using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game scripts, and no more: the scene's main camera with its
/// camMaster, the frames, the input of each frame and what the screen shows. Used by the console
/// program and by the tests.
/// </summary>
public class gameHost
{
	readonly TextWriter output;
	camMaster master;

	public gameHost(TextWriter output)
	{
		this.output = output;
	}

//========================================
	/// <summary>
	/// A fresh scene with the main camera; editorLevel (a levelNames name) turns the constraint
	/// editor mode on for that level. Then camMaster.Start, as the engine calls it.
	/// </summary>
	public void start(string editorLevel = null)
	{
		sceneStandIn.reset();
		Time.deltaTime = 1f/60f;

		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		GameObject musicHolder = new GameObject("musicHolder");
		musicHolder.transform.SetParent(cam.transform);
		musicHolder.AddComponent<AudioSource>();
		master = cam.AddComponent<camMaster>();

		calcs.constraintsEditorModeOn = editorLevel != null;
		if(editorLevel != null)
			calcs.constraintsEditorLevel = (int)Enum.Parse<levelNames>(editorLevel);

		engineCall("Start");
	}

	/// <summary>
	/// One engine frame: Update, then OnPostRender; then the input moves on (keys held for more
	/// frames count down, "down" flags clear).
	/// </summary>
	public void frame()
	{
		engineCall("Update");
		engineCall("OnPostRender");
		Input.endFrame();
	}

	public void stop()
	{
		if(master != null)
			engineCall("OnDestroy");
	}

//========================================
	/// <summary>
	/// Runs one command line; false when the program should end (quit, or Application.Quit).
	/// </summary>
	public bool run(string line)
	{
		string text = line.Trim();
		if(text.Length == 0)
			return !sceneStandIn.quitRequested;

		string[] words = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string rest = text.Substring(words[0].Length).Trim();

		switch(words[0])
		{
			case "click":
				click(rest);
				break;
			case "set":
				set(rest);
				break;
			case "key":
				key(words);
				break;
			case "mouse":
				mouse(words);
				break;
			case "wheel":
				wheel(words);
				break;
			case "frames":
				int n;
				if(words.Length != 2 || !int.TryParse(words[1], out n) || n < 0)
					output.WriteLine("error: usage: frames N");
				else
					for(int i = 0; i < n; i++) frame();
				break;
			case "screen":
				output.Write(screen());
				break;
			case "quit":
				return false;
			default:
				output.WriteLine("error: unknown command: " + text);
				break;
		}
		return !sceneStandIn.quitRequested;
	}

	void click(string path)
	{
		GameObject go = reachable("click", path);
		if(go == null)
			return;
		Button button;
		if(!go.TryGetComponent(out button))
		{
			output.WriteLine("click: " + path + " is not a button");
			return;
		}
		if(!button.interactable)
		{
			output.WriteLine("click: " + path + " is not interactable");
			return;
		}
		guarded("click " + path, () => button.onClick.Invoke());
	}

	void set(string rest)
	{
		string[] words = rest.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		string path = words.Length > 0 ? words[0] : string.Empty;
		string value = rest.Length > 0 ? rest.Substring(path.Length).Trim() : string.Empty;
		if(path.Length == 0)
		{
			output.WriteLine("error: usage: set PATH VALUE");
			return;
		}
		GameObject go = reachable("set", path);
		if(go == null)
			return;

		Selectable selectable;
		if(go.TryGetComponent(out selectable) && !selectable.interactable)
		{
			output.WriteLine("set: " + path + " is not interactable");
			return;
		}

		Slider slider;
		Toggle toggle;
		Dropdown dropdown;
		InputField inputField;
		if(go.TryGetComponent(out slider))
		{
			float f;
			if(!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				output.WriteLine("set: a slider takes a number, not '" + value + "'");
			else
				guarded("set " + path, () => slider.value = f);
		}
		else if(go.TryGetComponent(out toggle))
		{
			string v = value.ToLowerInvariant();
			if(v == "on" || v == "true")
				guarded("set " + path, () => toggle.isOn = true);
			else if(v == "off" || v == "false")
				guarded("set " + path, () => toggle.isOn = false);
			else
				output.WriteLine("set: a toggle takes on/off/true/false, not '" + value + "'");
		}
		else if(go.TryGetComponent(out dropdown))
		{
			int i;
			if(!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				output.WriteLine("set: a dropdown takes an index, not '" + value + "'");
			else
				guarded("set " + path, () => dropdown.value = i);
		}
		else if(go.TryGetComponent(out inputField))
		{
			guarded("set " + path, () => inputField.text = value);
		}
		else
		{
			output.WriteLine("set: " + path + " holds no slider, toggle, dropdown or input field");
		}
	}

	void key(string[] words)
	{
		KeyCode k;
		int n = 1;
		if(words.Length < 2 || words.Length > 3 || !Enum.TryParse(words[1], true, out k)
			|| !string.Equals(Enum.GetName(k), words[1], StringComparison.OrdinalIgnoreCase)
			|| (words.Length == 3 && (!int.TryParse(words[2], out n) || n < 1)))
		{
			output.WriteLine("error: usage: key KEYNAME [FRAMES] (a KeyCode name, e.g. Space, LeftArrow, Escape, F1)");
			return;
		}
		Input.holdKey(k, n);
		for(int i = 0; i < n; i++) frame();
	}

	void mouse(string[] words)
	{
		float x, y;
		int b = -1;
		if(words.Length < 3 || words.Length > 4
			|| !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			|| !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)
			|| (words.Length == 4 && (!int.TryParse(words[3], out b) || b < 0 || b > 2)))
		{
			output.WriteLine("error: usage: mouse X Y [BUTTON] (screen pixels 1920x1080, button 0/1/2)");
			return;
		}
		Input.setMousePosition(new Vector3(x, y, 0f));
		if(b >= 0)
		{
			Input.holdMouseButton(b, 1);
			frame();
		}
	}

	void wheel(string[] words)
	{
		float d;
		if(words.Length != 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out d))
		{
			output.WriteLine("error: usage: wheel D");
			return;
		}
		Input.setScrollDelta(new Vector2(0f, d));
		frame();
	}

	/// <summary>
	/// The object at path if it exists and it and all its parents are active; otherwise says why not.
	/// </summary>
	GameObject reachable(string command, string path)
	{
		GameObject go = sceneStandIn.find(path);
		if(go == null)
		{
			output.WriteLine(command + ": no object " + path);
			return null;
		}
		for(Transform t = go.transform; t != null; t = t.parent)
		{
			if(!t.gameObject.activeSelf)
			{
				output.WriteLine(command + ": " + path + " is not active (" + pathOf(t) + " is hidden)");
				return null;
			}
		}
		return go;
	}

//========================================
	/// <summary>
	/// What a player sees: the texts, values and coloured images of the active objects under each
	/// active root, the active buttons, the music, the weather, the camera and tanks of a level, and
	/// the sounds, particle bursts and beams since the last call.
	/// </summary>
	public string screen()
	{
		StringBuilder s = new StringBuilder();
		List<string> buttons = new List<string>();
		s.AppendLine("== screen");
		foreach(GameObject root in sceneStandIn.roots)
		{
			if(!root.activeSelf)
				continue;
			List<string> items = new List<string>();
			collect(root.transform, root.name, items, buttons);
			section(s, root.name, items);
		}
		section(s, "buttons", buttons);

		List<string> music = new List<string>();
		GameObject holder = sceneStandIn.find("Main Camera/musicHolder");
		AudioSource source;
		if(holder != null && holder.TryGetComponent(out source) && source.isPlaying && source.clip != null)
			music.Add(source.clip.name + " volume " + source.volume.ToString("0.####", CultureInfo.InvariantCulture));
		section(s, "music", music);

		List<string> weather = new List<string>();
		for(int i = 0; visEffects.atmosphericEmitters != null && i < visEffects.atmosphericEmitters.Length; i++)
		{
			ParticleSystem emitter = visEffects.atmosphericEmitters[i].ps;
			if(emitter != null && emitter.gameObject.activeSelf)
				weather.Add((atmosphericEmitterNames)i + " falling");
		}
		section(s, "weather", weather);

		// the level view: the camera and the tanks in it (their art is missing)
		List<string> view = new List<string>();
		if(calcs.levelIsOn)
		{
			view.Add("camera at " + Camera.main.transform.position + " size " + number(Camera.main.orthographicSize));
			for(int i = 0; i < calcs.nPlayersInLevel; i++)
				if(calcs.playerInfoArray[i].isAlive)
					view.Add(calcs.playerInfoArray[i].name + " tank at " + (Vector3)calcs.toWorld(calcs.tankPositions[i]));
		}
		section(s, "level", view);

		section(s, "sounds", sceneStandIn.readSounds().ConvertAll(e => e.ToString()));
		section(s, "particles", sceneStandIn.readBursts().ConvertAll(e => e.ToString()));
		section(s, "beams", sceneStandIn.readBeams().ConvertAll(e => e.ToString()));
		s.AppendLine("== end");
		return s.ToString();
	}

	static void section(StringBuilder s, string heading, List<string> items)
	{
		if(items.Count == 0)
			return;
		s.AppendLine("-- " + heading);
		foreach(string item in items)
			s.AppendLine(item);
	}

	static void collect(Transform t, string path, List<string> items, List<string> buttons)
	{
		GameObject go = t.gameObject;
		Text text;
		Slider slider;
		Toggle toggle;
		Dropdown dropdown;
		InputField inputField;
		Image image;
		Button button;
		if(go.TryGetComponent(out text) && text.text.Length > 0 && text.color.a > 0f)
			items.Add(path + ": " + text.text.Replace("\r", "").Replace("\n", " | "));
		if(go.TryGetComponent(out slider))
			items.Add(path + ": slider " + number(slider.value));
		if(go.TryGetComponent(out toggle))
			items.Add(path + ": toggle " + (toggle.isOn ? "on" : "off"));
		if(go.TryGetComponent(out dropdown))
			items.Add(path + ": dropdown " + dropdown.value);
		if(go.TryGetComponent(out inputField))
			items.Add(path + ": input \"" + inputField.text + "\"");
		if(go.TryGetComponent(out image) && image.color.a >= 1f
			&& !(image.color.r == 1f && image.color.g == 1f && image.color.b == 1f))
			items.Add(path + ": image " + image.color);
		if(go.TryGetComponent(out button))
			buttons.Add(path + (button.interactable ? "" : " (not interactable)"));

		for(int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			if(child.gameObject.activeSelf)
				collect(child, path + "/" + childName(t, i), items, buttons);
		}
	}

	/// <summary>
	/// A child's name in a path; the k-th later sibling of the same name is "name[k]", as
	/// sceneStandIn.find reads it.
	/// </summary>
	static string childName(Transform parent, int i)
	{
		string name = parent.GetChild(i).name;
		int k = 0;
		for(int j = 0; j < i; j++)
			if(parent.GetChild(j).name == name)
				k++;
		return k == 0 ? name : name + "[" + k + "]";
	}

	static string pathOf(Transform t)
	{
		string p = t.name;
		for(Transform u = t.parent; u != null; u = u.parent)
			p = u.name + "/" + p;
		return p;
	}

	static string number(float f)
	{
		return f.ToString("0.##", CultureInfo.InvariantCulture);
	}

//========================================
	/// <summary>
	/// Calls a camMaster message by name, as the engine does (they are private). An exception is
	/// reported and the program goes on, as in the engine.
	/// </summary>
	void engineCall(string message)
	{
		MethodInfo m = typeof(camMaster).GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if(m == null)
			return;
		guarded("camMaster." + message, () => m.Invoke(master, null));
	}

	void guarded(string where, Action action)
	{
		try
		{
			action();
		}
		catch(Exception e)
		{
			if(e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			output.WriteLine("error: " + where + ": " + e.GetType().Name + ": " + e.Message);
			Console.Error.WriteLine(e);
		}
	}
}
