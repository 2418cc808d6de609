// The engine's part for this game: in place of the editor's scene files it makes, in code, just the
// objects and inspector values that the scripts look up, runs the frames, and turns typed commands
// into mouse, keys and collisions. Sounds and textures are named blanks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Start must run before Run: it resets the Engine and registers every scene that
/// Application.LoadLevel and OnLevelWasLoaded depend on. After that, each Run applies one command,
/// steps the frames and returns only the new output.
/// </summary>
public static class Host
{
	/// <summary>
	/// The scene name last printed. Report prints a scene line only when Engine.scene differs from
	/// it, and Start sets it to null so the first report always names the loaded scene.
	/// </summary>
	private static string shownScene;

	public static void Main()
	{
		Print(Start());
		string line;
		// Engine.quit is tested before ReadLine, so once a script calls Application.Quit the loop
		// ends without waiting for another line. The end of input, where ReadLine gives null, ends
		// it too.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Print(Run(line));
		}
	}

	private static void Print(List<string> lines)
	{
		lines.ForEach(Console.WriteLine);
	}

	/// <summary>
	/// Registers the scenes, loads scene 0 and runs one frame.
	/// </summary>
	public static List<string> Start()
	{
		// Reset empties the objects, scenes, coroutines, input and log, and makes the saved
		// settings be read again, so Start can begin a fresh game in the same process.
		Engine.Reset();
		shownScene = null;
		Engine.Register("boot", 0, Boot);
		Engine.Register("main_menu", 1, MainMenu);
		Engine.Register("classic_Loading", 2, () => Text("Loading", "Loading..."));
		Engine.Register("classic_SkillSelect", 3, SkillSelect);
		for (int skill = 1; skill <= 5; skill++)
		{
			// A C# for loop shares one variable across its turns, so the lambda must capture this
			// copy. Capturing skill itself would make every level select run LevelSelect(6). For
			// example, classic_2_LevelSelect gets index 5 and builds LevelSelect(2).
			int chosen = skill;
			Engine.Register("classic_" + skill + "_LevelSelect", 3 + skill, () => LevelSelect(chosen));
		}
		Engine.Register("classic_MazeComplete", 9, MazeComplete);
		var levels = new LevelList();
		// List skill - 1 belongs to skill 1 to 5, and the lengths of these lists alone decide how
		// many maze scenes are registered.
		var lists = new[] { levels.classic_GentleList, levels.classic_ModerateList, levels.classic_ChallengingList, levels.classic_InsaneList, levels.classic_DiabolicalList };
		// Maze indices start at 11 and rise by two per level, 1P then 2P. If the Gentle list has 3
		// levels, classic_1_0_1P is 11, classic_1_0_2P is 12, classic_1_2_2P is 16 and
		// classic_2_0_1P is 17.
		int index = 11;
		for (int skill = 1; skill <= 5; skill++)
		{
			for (int level = 0; level < lists[skill - 1].length; level++)
			{
				Engine.Register("classic_" + skill + "_" + level + "_1P", index++, () => Maze(1));
				Engine.Register("classic_" + skill + "_" + level + "_2P", index++, () => Maze(2));
			}
		}
		// LoadLevel only marks the scene as pending. The Frame after it loads boot at the frame's
		// end and wakes its scripts, and a LoadLevel they call while waking is loaded in that same
		// Frame, so the report already shows the result.
		Application.LoadLevel("boot");
		Engine.Frame();
		return Report();
	}

	/// <summary>
	/// Carries out one command, runs its frames and says what a player would see and hear.
	/// </summary>
	public static List<string> Run(string command)
	{
		// Words split on white space, but a double-quoted run is one word with its quotes dropped,
		// so a name holding a space can be given: show "Ball 1" yields the words show and Ball 1.
		List<string> words = Regex.Matches(command, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
		int frames = 1;
		string verb = words.Count > 0 ? words[0] : "";
		// The target is sought among active objects only. When two share a name, the one made
		// first wins, because Engine.Objects keeps the order of making.
		GameObject target = words.Count > 1 ? Engine.Objects.FirstOrDefault(g => g.active && g.name == words[1]) : null;
		if (verb == "press" && words.Count == 2)
		{
			Engine.Press(words[1]);
		}
		else if (verb == "type" && words.Count == 2)
		{
			// The two-character sequences \b and \n become a real backspace and newline, so typed
			// text can carry keys that a console line cannot hold.
			Engine.Type(words[1].Replace("\\b", "\b").Replace("\\n", "\n"));
		}
		else if (verb == "tilt" && words.Count == 3)
		{
			Engine.SetAxis(words[1], Number(words[2]));
		}
		else if (verb == "wait" && words.Count == 2)
		{
			// A frame is 1/64 s, so the seconds become a rounded frame count of at least one: wait
			// 0.5 runs 32 frames, and wait 0.001 rounds to 0 but still runs 1.
			frames = Math.Max(1, (int)Math.Round(Number(words[1]) * 64));
		}
		else if (new[] { "enter", "exit", "click", "move", "hit", "roll", "touch", "send", "show" }.Contains(verb) && words.Count > 1 && !target)
		{
			Engine.Log("no active object named " + words[1]);
		}
		else if (!Act(verb, target, words))
		{
			Engine.Log("unknown command: " + command);
		}
		// Every command, even an unknown one, runs at least one frame, so its effects and log
		// lines reach the report. A quit stops the frames at once.
		for (int i = 0; i < frames && !Engine.quit; i++)
		{
			Engine.Frame();
		}
		return Report();
	}

	/// <summary>
	/// Each verb takes an exact word count, and any other pairing returns false so Run logs the
	/// command as unknown. Run has already turned away a missing target, so target is set here
	/// whenever a name was given.
	/// </summary>
	private static bool Act(string verb, GameObject target, List<string> words)
	{
		int count = words.Count;
		if (count == 2 && verb == "enter")
		{
			Engine.Call(target, "OnMouseEnter");
		}
		else if (count == 2 && verb == "exit")
		{
			Engine.Call(target, "OnMouseExit");
		}
		else if (count == 2 && verb == "click")
		{
			Engine.Call(target, "OnMouseDown");
		}
		else if (count == 5 && verb == "move")
		{
			// Words 2 to 4 are the world x, y and z: move Ball 1 2 3 puts Ball at (1, 2, 3).
			target.transform.position = Vector(words, 2);
		}
		else if (count == 8 && verb == "hit")
		{
			// Words 2 to 4 give the relative velocity and words 5 to 7 the normal of a single
			// contact: hit Ball 0 -5 0 0 1 0 is a drop at 5 units a second onto an upward-facing
			// floor.
			var collision = new Collision { relativeVelocity = Vector(words, 2) };
			collision.contacts = new[] { new ContactPoint { normal = Vector(words, 5) } };
			Engine.Call(target, "OnCollisionEnter", collision);
		}
		else if (count == 3 && verb == "roll")
		{
			// Only the x spin is set. OnCollisionStay then gets an empty Collision, with no
			// contacts and zero relative velocity.
			target.GetComponent<Rigidbody>().angularVelocity = new Vector3(Number(words[2]), 0, 0);
			Engine.Call(target, "OnCollisionStay", new Collision());
		}
		else if (count == 3 && verb == "touch")
		{
			GameObject ball = Engine.Objects.FirstOrDefault(g => g.active && g.name == words[2]);
			// The second name is the object entering the trigger. Its first Collider is passed, or
			// null when no active object has that name.
			Engine.Call(target, "OnTriggerEnter", ball ? ball.GetComponent<Collider>() : null);
		}
		else if (count == 3 && verb == "send")
		{
			// Unlike the event verbs, which go through Engine.Call, SendMessage goes through
			// Engine.Send. Send does nothing on an inactive object and logs an error when none of
			// the object's scripts has the method.
			target.SendMessage(words[2]);
		}
		else if (count == 4 && verb == "send")
		{
			target.SendMessage(words[2], Argument(words[3]));
		}
		else if (count == 2 && verb == "show")
		{
			Engine.Log(Show(target));
		}
		else
		{
			return false;
		}
		return true;
	}

	private static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	private static Vector3 Vector(List<string> words, int first)
	{
		return new Vector3(Number(words[first]), Number(words[first + 1]), Number(words[first + 2]));
	}

	/// <summary>
	/// An int, a number with a point, the first script of a live object of that name, or a string.
	/// </summary>
	private static object Argument(string word)
	{
		// This name lookup also covers inactive objects, but its result is used only after both
		// number tests fail. For example, -4 gives the int -4, 2.5 the float 2.5, and 1e5, having
		// no point, stays the string 1e5 unless an object bears that name.
		GameObject named = Engine.Objects.FirstOrDefault(g => g.name == word);
		if (int.TryParse(word, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int whole))
		{
			return whole;
		}
		if (word.Contains('.') && float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
		{
			return number;
		}
		// An object of that name that has no script gives null, not the word.
		return named ? named.GetComponent<MonoBehaviour>() : word;
	}

	private static string Show(GameObject target)
	{
		string text = target.name + ": position " + target.transform.position + " angles " + target.transform.eulerAngles;
		Rigidbody body = target.GetComponent<Rigidbody>();
		if (body)
		{
			text += " kinematic " + body.isKinematic + " velocity " + body.velocity;
		}
		AudioSource source = target.GetComponent<AudioSource>();
		if (source)
		{
			text += string.Format(CultureInfo.InvariantCulture, " clip {0} volume {1} loop {2} playing {3}", source.clip ? source.clip.name : "none", source.volume, source.loop, source.isPlaying);
		}
		return text;
	}

	/// <summary>
	/// The order is fixed: the scene name if it changed, then the log since the last report, then
	/// each active object's text and picture in the order of making.
	/// </summary>
	private static List<string> Report()
	{
		var lines = new List<string>();
		if (Engine.scene != shownScene)
		{
			shownScene = Engine.scene;
			lines.Add("scene: " + shownScene);
		}
		lines.AddRange(Engine.TakeLog());
		foreach (GameObject shown in Engine.Objects.Where(g => g.active))
		{
			GUIText text = shown.GetComponent<GUIText>();
			if (text)
			{
				// A colour cannot show on the console, so text whose material is exactly Color.red
				// is marked (red).
				lines.Add(shown.name + ": " + text.text + (text.material.color == Color.red ? " (red)" : ""));
			}
			GUITexture texture = shown.GetComponent<GUITexture>();
			if (texture)
			{
				lines.Add(shown.name + ": [" + (texture.texture ? texture.texture.name : "") + "]");
			}
		}
		return lines;
	}

	private static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.parent = parent ? parent.transform : null;
		return made;
	}

	private static GUIText Text(string name, string text, GameObject parent = null)
	{
		GUIText made = Make(name, parent).AddComponent<GUIText>();
		made.text = text;
		return made;
	}

	/// <summary>
	/// A text button; a cancel button carries an AudioSource.
	/// </summary>
	private static T Button<T>(string name, bool cancel = false, GameObject parent = null) where T : MonoBehaviour, new()
	{
		GameObject made = Text(name, name, parent).gameObject;
		if (cancel)
		{
			made.AddComponent<AudioSource>();
		}
		return made.AddComponent<T>();
	}

	private static ButtonAction Action(string name, string action, bool cancel = false, GameObject parent = null)
	{
		ButtonAction button = Button<ButtonAction>(name, cancel, parent);
		button.action = action;
		return button;
	}

	private static GUITexture Picture(string name)
	{
		GUITexture made = Make(name).AddComponent<GUITexture>();
		// The texture takes the lower-case name, so Play shows as [play] and its rollover texture
		// is play over.
		made.texture = new Texture(name.ToLowerInvariant());
		return made;
	}

	private static void Boot()
	{
		MainController main = Make("Main").AddComponent<MainController>();
		// Each menu's buttons are made as children of its prompt text, so SetActiveRecursively on
		// the prompt carries its buttons along.
		main.abortMenu = Text("Abort Menu", "Paused").gameObject;
		Action("Resume", "UnPause", false, main.abortMenu);
		Action("Quit Level", "AbortLevel", true, main.abortMenu);
		main.clearTimesMenu = Text("Clear Times Menu", "Clear all times?").gameObject;
		Action("Yes", "OnGoAheadAndClearTimes", false, main.clearTimesMenu);
		Action("No", "OnCancelClearTimes", true, main.clearTimesMenu);
		main.hitEnterPrompt = Text("Hit Enter", "Hit space to go on").gameObject;
		main.music = Make("Music");
		main.music.AddComponent<AudioSource>().clip = new AudioClip("music");
		Make("Levels").AddComponent<LevelList>();
		GameObject audio = Make("GUI Audio");
		audio.AddComponent<AudioSource>();
		GUIAudio sounds = audio.AddComponent<GUIAudio>();
		sounds.rolloverSound = new AudioClip("rollover");
		sounds.acceptSound = new AudioClip("accept");
		sounds.cancelSound = new AudioClip("cancel");
		sounds.keypressSound = new AudioClip("keypress");
		sounds.backspaceSound = new AudioClip("backspace");
		sounds.newScoreSound = new AudioClip("new score");
		sounds.pauseSound = new AudioClip("pause");
		sounds.levelStartSound = new AudioClip("level start");
	}

	private static void MainMenu()
	{
		GUITexture play = Picture("Play");
		TextureActionButton button = play.gameObject.AddComponent<TextureActionButton>();
		button.action = "OnStartGame";
		button.theObject = play;
		button.originalTex = play.texture;
		button.over = new Texture("play over");
		Action("Clear Times", "OnClearTimes");
		Action("Quit", "OnQuit");
	}

	private static void SkillSelect()
	{
		string[] skills = { "Gentle", "Moderate", "Challenging", "Insane", "Diabolical" };
		for (int skill = 1; skill <= 5; skill++)
		{
			GUITexture picture = Picture(skills[skill - 1]);
			TextureMenuButton button = picture.gameObject.AddComponent<TextureMenuButton>();
			button.action = "OnLoadLevelSelect";
			button.argument = skill;
			button.theObject = picture;
			button.originalTex = picture.texture;
			button.over = new Texture(picture.texture.name + " over");
		}
		Action("Back", "OnLoadMainMenu", true);
	}

	private static void LevelSelect(int skill)
	{
		GameObject table = Make("Table");
		for (int row = 1; row <= 5; row++)
		{
			// Five rows, each a time and a name text, hang under Table, which the score table gets
			// as highScoreTable.
			Text("Time" + row, "", table);
			Text("Name" + row, "", table);
		}
		HighScoreTable2 scores = table.AddComponent<HighScoreTable2>();
		scores.theme = "classic";
		scores.skill = skill.ToString();
		scores.highScoreTable = table.transform;
		scores.levelName = Text("Level Name", "").transform;
		// The best time shown is for level 0 of the chosen skill, such as classic_2_0 for skill 2.
		Text("Best", "").gameObject.AddComponent<BestTime>().level = "classic_" + skill + "_0";
		Action("Prev", "OnPrevLevelInfo");
		Action("Next", "OnNextLevelInfo");
		Action("1 Player", "OnLoadSinglePlayer");
		Action("2 Players", "OnLoadTwoPlayer");
		TextMenuStringButton back = Button<TextMenuStringButton>("Back", true);
		back.action = "OnLoadSkillSelect";
		back.argument = "";
	}

	private static void MazeComplete()
	{
		HighScoreController scores = Make("High Scores").AddComponent<HighScoreController>();
		scores.completionPrompt = Text("Completion Prompt", "");
		scores.initialsPrompt = Text("Initials Prompt", "");
		// The high score prompt and the initials prompt are one and the same object.
		scores.highScorePrompt = scores.initialsPrompt.gameObject;
		scores.initials = Text("Initials", "");
		TextMenuButton next = Button<TextMenuButton>("Continue");
		next.action = "OnLoadLevelSelect";
		scores.continueButton = next.gameObject;
		Text("Your Time", "").gameObject.AddComponent<YourTime>();
	}

	/// <summary>
	/// A board and its playfield, a ball on it and a goal; two players get a second of each.
	/// </summary>
	private static void Maze(int players)
	{
		GameObject firework = Make("Firework");
		// One player gets Frame, Playfield, Ball and Goal, with the tag Player. With two players,
		// the first board's ball and goal are Ball 1 and Goal 1 tagged Player1, and the second
		// board adds Frame 2, Playfield 2, Ball 2 and Goal 2 tagged Player2 at x 20.
		Transform ball = Board("", players == 1 ? "" : " 1", players == 1 ? "Player" : "Player1", new Vector3(0, 1, 0), firework).transform;
		if (players == 2)
		{
			Board(" 2", " 2", "Player2", new Vector3(20, 1, 0), firework);
		}
		Text("Timer", "").gameObject.AddComponent<Timer>();
		ScoreController score = Text("Score", "").gameObject.AddComponent<ScoreController>();
		score.playertag = "Player";
		score.pointGoal = 3;
		GameObject camera = Make("Camera");
		camera.transform.position = new Vector3(0, 10, -10);
		SmoothLookAway look = camera.AddComponent<SmoothLookAway>();
		// The camera follows the first ball only, and it is smooth only for one player.
		look.target = ball;
		look.smooth = players == 1;
	}

	private static Ball Board(string board, string player, string tag, Vector3 start, GameObject firework)
	{
		GameObject frame = Make("Frame" + board);
		// The frame sits one unit below the ball, and the goal sits at (4, -1, 4) from the ball: a
		// ball at (0, 1, 0) has its frame at the origin and its goal at (4, 0, 4).
		frame.transform.position = start - new Vector3(0, 1, 0);
		GameObject playfield = Make("Playfield" + board, frame);
		// Only the first board, whose suffix is the empty string, gets Control and a Label; the
		// second board gets Control2p.
		if (board == "")
		{
			Control control = frame.AddComponent<Control>();
			control.playfield = playfield.transform;
			control.playingGame = true;
			Make("Label", playfield).AddComponent<LockRotation>();
		}
		else
		{
			Control2p control = frame.AddComponent<Control2p>();
			control.playfield = playfield.transform;
			control.playingGame = true;
		}
		GameObject ball = Make("Ball" + player, null, tag);
		ball.transform.position = start;
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<AudioSource>();
		ball.AddComponent<Collider>();
		Ball rolling = ball.AddComponent<Ball>();
		rolling.startPosition = start;
		rolling.lightImpactSound = new AudioClip("light impact");
		rolling.floorImpactSound = new AudioClip("floor impact");
		rolling.deathSound = new AudioClip("death");
		rolling.rollingSound = new AudioClip("rolling");
		GameObject goal = Make("Goal" + player);
		goal.transform.position = start + new Vector3(4, -1, 4);
		goal.AddComponent<AudioSource>().clip = new AudioClip("goal");
		Goal reached = goal.AddComponent<Goal>();
		reached.firework = firework;
		reached.theme = "classic";
		return rolling;
	}
}
