using System.Linq;

// Plays commands through the example host, as a user would type them, and gives back what it printed.
public static class Play
{
	// What the game threw, or a command the host could not carry out, fails the test.
	public static string Run(params string[] lines)
	{
		string output = string.Join("\n", lines.Select(Host.Run).Where(o => o.Length > 0));
		Xunit.Assert.DoesNotContain("Exception: ", output);
		Xunit.Assert.DoesNotContain("error: ", output);
		return output;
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

	// Free roam in car 010, bought in the car shop; the given commands come before the scene loads.
	public static void Drive(params string[] before)
	{
		NewGame("pref P1CareerStatus 1", "pref P1Cash 50000", "pref P1SP 300", "pref P1Diamond 3", "load CarShop",
			"click CarShopManager.AskConfirmation", "click CarShopManager.PurchaseCar");
		Run(before);
		Run("load FreeRoam", "wait 1.2");
	}
}
