using System.Linq;

// Plays commands through the example host, as a user would type them, and gives back what it printed.
public static class Play
{
	public static string Run(params string[] lines)
	{
		return string.Join("\n", lines.Select(Host.Run).Where(o => o.Length > 0));
	}

	public static string NewGame(params string[] lines)
	{
		Host.Start();
		return Run(new[] { "pref CurrentPlayerName P1" }.Concat(lines).ToArray());
	}

	public static string Show(string path)
	{
		string shown = Host.Run("show " + path);
		return shown.Substring(shown.IndexOf(" = ") + 3);
	}

	public static string Pref(string key)
	{
		string shown = Host.Run("pref " + key);
		return shown.Substring(shown.IndexOf(": ") + 2);
	}
}
