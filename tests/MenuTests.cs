/*
 * Checks the menu screens, the level select and the quit flow through host commands, and the
 * best-time tables kept in PlayerPrefs. Those tables live under keys named
 * classic_<skill>_0_<slot>_time and _name, with slots 1 to 5 running from fastest to slowest.
 * ClearTimes writes the defaults, and CheckForHighScore works on the theme and skill chosen with
 * SetTheme and SetSkill.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void ClearTimes_opens_with_the_pause_sound_and_Yes_writes_every_skills_defaults()
	{
		var menu = Do("click \"Clear Times\"");
		Assert.Contains("sound: pause", menu);
		Assert.Contains("Clear Times Menu: Clear all times?", menu);
		// No closes the menu without writing, so on a fresh prefs file the key is still missing
		// and GetFloat returns 0.
		Assert.DoesNotContain("Clear Times Menu: Clear all times?", Do("click No"));
		Assert.Equal(0, PlayerPrefs.GetFloat("classic_1_0_1_time"));
		ClearTimes();
		// One row per skill, from Gentle to the hardest, with each row rising from slot 1 to slot
		// 5.
		float[][] defaults = { new float[] { 25, 30, 35, 40, 45 }, new float[] { 30, 35, 40, 50, 60 }, new float[] { 45, 50, 60, 70, 80 } };
		for (int skill = 1; skill <= 3; skill++)
		{
			for (int slot = 1; slot <= 5; slot++)
			{
				Assert.Equal(defaults[skill - 1][slot - 1], PlayerPrefs.GetFloat("classic_" + skill + "_0_" + slot + "_time"));
				Assert.Equal("COM", PlayerPrefs.GetString("classic_" + skill + "_0_" + slot + "_name"));
			}
		}
	}

	[Fact]
	public void Buttons_roll_over_and_click_through_main_menu_skill_select_and_level_select()
	{
		Assert.Equal(new[] { "scene: classic_SkillSelect", "sound: accept" }, Do("click Play").Take(2));
		var over = Do("enter Gentle");
		Assert.Contains("sound: rollover", over);
		Assert.Contains("Gentle: [gentle over]", over);
		Assert.Contains("Gentle: [gentle]", Do("exit Gentle"));
		Assert.Equal("scene: classic_1_LevelSelect", Do("click Gentle")[0]);
		Assert.Contains("Back: Back (red)", Do("enter Back"));
		Assert.Contains("Back: Back", Do("exit Back"));
		Assert.Equal(new[] { "scene: classic_SkillSelect", "sound: cancel" }, Do("click Back").Take(2));
		Assert.Equal("scene: main_menu", Do("click Back")[0]);
		// Back on the main menu the Clear Times dialog is gone, so the host reports that no active
		// Yes exists.
		Assert.Contains("no active object named Yes", Do("click Yes"));
	}

	[Fact]
	public void LevelSelect_shows_name_table_and_best_time_and_wraps_within_the_skill()
	{
		ClearTimes();
		Do("click Play");
		// Moderate is skill 2, so its slots run from 30 to 60 s, and 60 s prints as 01:00.0. The
		// skill has one level, so Next and Prev both wrap back to Level 0.
		var shown = Do("click Moderate");
		Assert.Contains("Level Name: Happy Days", shown);
		Assert.Contains("Time1: 00:30.0", shown);
		Assert.Contains("Time5: 01:00.0", shown);
		Assert.Contains("Name5: COM", shown);
		Assert.Contains("Best: 00:30.0", shown);
		Assert.Contains("Level 0", Do("click Next"));
		Assert.Contains("Level 0", Do("click Prev"));
		// 29.96 s prints as 00:29.9, because tenths are truncated, not rounded.
		var faster = Do("send Main CheckForHighScore 29.96", "click Back", "click Moderate");
		Assert.Contains("Time1: 00:29.9", faster);
		Assert.Contains("Best: 00:29.9", faster);
	}

	[Fact]
	public void ClearGentleScores_resets_only_the_gentle_levels()
	{
		ClearTimes();
		// Skill 1 gets 10.5 and skill 2 gets 12.5. ClearGentleScores then restores the defaults
		// for skill 1 only.
		Do("send Main SetTheme classic", "send Main SetSkill 1", "send Main CheckForHighScore 10.5", "send Main SetSkill 2", "send Main CheckForHighScore 12.5");
		Assert.Equal(10.5f, PlayerPrefs.GetFloat("classic_1_0_1_time"));
		Do("send Levels ClearGentleScores Main");
		float[] defaults = { 25, 30, 35, 40, 45 };
		for (int slot = 1; slot <= 5; slot++)
		{
			Assert.Equal(defaults[slot - 1], PlayerPrefs.GetFloat("classic_1_0_" + slot + "_time"));
			Assert.Equal("COM", PlayerPrefs.GetString("classic_1_0_" + slot + "_name"));
		}
		Assert.Equal(12.5f, PlayerPrefs.GetFloat("classic_2_0_1_time"));
	}

	[Fact]
	public void Quit_opens_the_first_play_page_on_the_first_run_only_then_ends()
	{
		// Host.Start keeps the same PLAYERPREFS file, so the second run is no longer the first. It
		// prints Quitting and opens no page.
		Assert.DoesNotContain("Quitting", Do("click Quit"));
		var first = Do("wait 2");
		Assert.Contains("open URL: https://server.example/scripts/mmaze.php", first);
		Assert.True(Engine.quit);
		Host.Start();
		var second = Do("click Quit", "wait 2");
		Assert.Contains("Quitting", second);
		Assert.DoesNotContain(second, line => line.StartsWith("open URL"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CheckForHighScore_places_a_time_first_in_the_middle_or_nowhere()
	{
		ClearTimes();
		// 10 s takes slot 1 and pushes 45 off the end. After ClearHighScores, 32 s lands in slot 3
		// between 30 and 35, and SaveInitials names that slot XYZ. A 50 s time beats nothing.
		Do("send Main SetTheme classic", "send Main SetSkill 1", "send Main CheckForHighScore 10.0");
		Assert.Equal(new float[] { 10, 25, 30, 35, 40 }, Slots());
		Do("send Main ClearHighScores");
		Assert.Contains("New High Score: 32!", Do("send Main CheckForHighScore 32.0", "send Main SaveInitials XYZ"));
		Assert.Equal(new float[] { 25, 30, 32, 35, 40 }, Slots());
		Assert.Equal(new[] { "COM", "COM", "XYZ", "COM", "COM" }, Enumerable.Range(1, 5).Select(slot => PlayerPrefs.GetString("classic_1_0_" + slot + "_name")));
		Assert.DoesNotContain(Do("send Main CheckForHighScore 50.0"), line => line.StartsWith("New High Score"));
		Assert.Equal(new float[] { 25, 30, 32, 35, 40 }, Slots());
	}

	private static float[] Slots()
	{
		return Enumerable.Range(1, 5).Select(slot => PlayerPrefs.GetFloat("classic_1_0_" + slot + "_time")).ToArray();
	}

	[Fact]
	public void Every_clock_and_table_prints_the_same_MM_SS_t()
	{
		var clocks = new GameObject("Clocks");
		Timer timer = clocks.AddComponent<Timer>();
		YourTime yourTime = clocks.AddComponent<YourTime>();
		BestTime bestTime = clocks.AddComponent<BestTime>();
		HighScoreTable2 table = clocks.AddComponent<HighScoreTable2>();
		// Tenths are truncated, so 59.99 prints 00:59.9 and 75.36 prints 01:15.3. Minutes keep two
		// digits, so 612.5 prints 10:12.5.
		float[] times = { 0f, 59.99f, 75.36f, 612.5f };
		string[] texts = { "00:00.0", "00:59.9", "01:15.3", "10:12.5" };
		for (int i = 0; i < times.Length; i++)
		{
			Assert.All(new[] { timer.FormatTime(times[i]), yourTime.FormatTime(times[i]), bestTime.FormatTime(times[i]), table.FormatTime(times[i]) }, text => Assert.Equal(texts[i], text));
		}
	}
}
