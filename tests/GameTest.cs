using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's host from a clean engine with its own PLAYERPREFS file, and drives
/// it with the host's commands.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "maze-" + Guid.NewGuid() + ".txt"));
		Host.Start();
	}

	/// <summary>
	/// What the commands printed, all together.
	/// </summary>
	protected static List<string> Do(params string[] commands)
	{
		return commands.SelectMany(Host.Run).ToList();
	}

	protected static string Show(string name)
	{
		return Do("show \"" + name + "\"")[0];
	}

	protected static GameObject Find(string name)
	{
		return Engine.Objects.First(g => g.name == name);
	}

	/// <summary>
	/// From the main menu to a maze: Play, the skill, then "1 Player" or "2 Players".
	/// </summary>
	protected static List<string> Play(string skill, string players)
	{
		return Do("click Play", "click " + skill, "click \"" + players + "\"");
	}

	protected static void ClearTimes()
	{
		Do("click \"Clear Times\"", "click Yes");
	}
}
