using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

// All game state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the screen shows, read from gameHost.screen(): texts and values by path, buttons by path
/// (true when interactable), and the lines of each section (music, sounds, particles, beams...).
/// </summary>
public class screenView
{
	public readonly Dictionary<string, string> items = new Dictionary<string, string>();
	public readonly Dictionary<string, bool> buttons = new Dictionary<string, bool>();
	readonly Dictionary<string, List<string>> sections = new Dictionary<string, List<string>>();

	public screenView(string screen)
	{
		string section = string.Empty;
		foreach(string line in screen.Split('\n'))
		{
			string l = line.TrimEnd('\r');
			if(l.StartsWith("-- "))
			{
				section = l.Substring(3);
				sections[section] = new List<string>();
			}
			else if(l.Length == 0 || l.StartsWith("=="))
				continue;
			else if(section == "buttons")
				buttons[l.Replace(" (not interactable)", "")] = !l.EndsWith(" (not interactable)");
			else if(section == "music" || section == "sounds" || section == "particles" || section == "beams")
				sections[section].Add(l);
			else if(l.Contains(": "))
				items[l.Substring(0, l.IndexOf(": "))] = l.Substring(l.IndexOf(": ") + 2);
		}
	}

	/// <summary>The lines of a section ("music", "sounds", "particles", "beams"); empty when it is not shown.</summary>
	public List<string> section(string name)
	{
		List<string> lines;
		return sections.TryGetValue(name, out lines) ? lines : new List<string>();
	}

	/// <summary>The text or value shown at path; null when it is not on the screen.</summary>
	public string this[string path]
	{
		get { string v; return items.TryGetValue(path, out v) ? v : null; }
	}
}

/// <summary>
/// Base of the tests: each runs in a fresh temporary working folder (settings go to
/// playerPrefs.txt there) and starts the program through the host, as the console start does.
/// </summary>
public abstract class hostRun : IDisposable
{
	readonly string previousFolder;
	readonly string folder;
	protected readonly StringWriter output = new StringWriter();
	protected gameHost host;

	protected hostRun()
	{
		previousFolder = Environment.CurrentDirectory;
		folder = Path.Combine(Path.GetTempPath(), "artilleryTests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		Environment.CurrentDirectory = folder;
	}

	/// <summary>Starts the program; called again, it is a restart in the same folder.</summary>
	protected void start()
	{
		if(host != null)
			host.stop();
		host = new gameHost(output);
		host.start();
	}

	/// <summary>Runs the command lines; false when the program ended.</summary>
	protected bool run(params string[] lines)
	{
		bool goesOn = true;
		foreach(string line in lines)
			goesOn = host.run(line);
		return goesOn;
	}

	protected void click(params string[] paths)
	{
		foreach(string path in paths)
			host.run("click " + path);
	}

	protected void set(string path, object value)
	{
		host.run("set " + path + " " + value);
	}

	protected screenView look()
	{
		return new screenView(host.screen());
	}

	/// <summary>
	/// Every test ends here: no game script threw ("error:") and the host refused no click or set.
	/// </summary>
	protected void noErrors()
	{
		host.stop();
		foreach(string line in output.ToString().Split('\n'))
			Assert.False(line.StartsWith("error:") || line.StartsWith("click:") || line.StartsWith("set:"), output.ToString());
	}

	public void Dispose()
	{
		Environment.CurrentDirectory = previousFolder;
		try { Directory.Delete(folder, true); } catch(IOException) { }
	}
}
