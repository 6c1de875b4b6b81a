using System;

/// <summary>
/// The start: `host [--editor LEVELNAME]`, then one command a line on standard input (see
/// gameHost.run) until quit or the end of input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string editorLevel = null;
		for(int i = 0; i < args.Length; i++)
		{
			levelNames level;
			if(args[i] == "--editor" && i + 1 < args.Length && Enum.TryParse(args[i + 1], out level)
				&& level.ToString() == args[i + 1] && level < levelNames.size)
			{
				editorLevel = args[++i];
				continue;
			}
			Console.Error.WriteLine("usage: host [--editor LEVELNAME]   (LEVELNAME: a levelNames name, e.g. singleLevel1)");
			return 2;
		}

		gameHost host = new gameHost(Console.Out);
		host.start(editorLevel);
		string line;
		while((line = Console.In.ReadLine()) != null)
		{
			if(!host.run(line))
				break;
		}
		host.stop();
		return 0;
	}
}
