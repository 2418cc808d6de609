/*
 * Drives the maze scenes through the host's text commands and checks the printed lines, the object
 * states that Show prints, and transform angles read directly. Each test relies on GameTest's
 * constructor for a fresh engine and its own prefs file, then usually enters a maze with Play.
 * After that, commands such as tilt, press, touch and wait move the game along, and every wait
 * advances the clock the tests read back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MazeTests : GameTest
{
	[Fact]
	public void A_maze_starts_through_the_loading_screen_for_one_or_two_players()
	{
		var one = Play("Challenging", "1 Player");
		Assert.Contains("scene: classic_3_0_1P", one);
		Assert.Contains("Loading . . .", one);
		Assert.Contains("sound: level start", one);
		// AbortLevel leaves the maze, and the "2 Players" button can be clicked right away; the
		// first line printed after that click is the two-player scene.
		Do("send Main AbortLevel");
		var two = Do("click \"2 Players\"");
		Assert.Equal("scene: classic_3_0_2P", two[0]);
		Assert.Contains("sound: level start", two);
	}

	[Fact]
	public void Ball_is_held_at_the_start_then_let_go_and_a_fall_puts_it_back()
	{
		Play("Gentle", "1 Player");
		Assert.Contains("kinematic True", Show("Ball"));
		Do("wait 1");
		Assert.Contains("kinematic False", Show("Ball"));
		// Moving the ball to y -5 counts as a fall: it prints only the death sound and puts the
		// ball back at (0, 1, 0), held again. It is free within half a second, sooner than the one
		// second used at the start.
		Assert.Single(Do("move Ball 0 -5 0"), "sound: death");
		Assert.StartsWith("Ball: position (0.0, 1.0, 0.0) angles (0.0, 0.0, 0.0) kinematic True", Show("Ball"));
		Do("wait 0.5");
		Assert.Contains("kinematic False", Show("Ball"));
	}

	[Fact]
	public void Ball_hits_give_the_floor_sound_a_light_knock_or_the_rolling_loop()
	{
		Play("Gentle", "1 Player");
		// The same hit command gives three sounds: a downward hit gives the floor sound, a
		// sideways 0.5 gives a one-shot knock at volume 0.1, and a slow 0.05 starts the rolling
		// loop at volume 0. Rolling at 10 then raises that loop to 1.5.
		Assert.Contains("sound: floor impact", Do("hit Ball 0 -0.3 0 0 1 0"));
		Assert.Contains("sound: light impact", Do("hit Ball 0.5 0.2 0 1 0 0"));
		Assert.Contains("volume 0.1 loop False", Show("Ball"));
		Assert.Contains("sound: rolling", Do("hit Ball 0.05 0 0 1 0 0"));
		Assert.Contains("clip rolling volume 0 loop True playing True", Show("Ball"));
		Do("roll Ball 10");
		Assert.Contains("clip rolling volume 1.5 loop True", Show("Ball"));
	}

	[Fact]
	public void Tilting_turns_the_boards_and_the_first_key_starts_the_clock()
	{
		Play("Gentle", "2 Players");
		// One second of full tilt still leaves the clock at zero, so tilting alone does not start
		// it. The press of x below does.
		Assert.Contains("Timer: 00:00.0", Do("tilt \"Horizontal Tilt\" 1", "tilt \"Horizontal Tilt 2\" -1", "tilt \"Vertical Tilt 2\" 1", "wait 1"));
		// A full axis of 1 turns Frame to 15 degrees about z, and -1 to 345, which is -15 wrapped
		// into 0 to 360. For player 2 a vertical axis of 1 also reads 345 on the playfield's x.
		// The third argument of Assert.Equal is the number of decimal places compared.
		Assert.Contains("angles (0.0, 0.0, 15.0)", Show("Frame"));
		Assert.Contains("angles (0.0, 0.0, 345.0)", Show("Frame 2"));
		Assert.Equal(345f, Find("Playfield 2").transform.localEulerAngles.x, 3);
		// A SimpleTilt built by hand, with a child as its playfield and playingGame set, reads the
		// same axes. After one second at 0.2, board x and field z are both near 31 degrees, beyond
		// the 15 degrees the scene's frames stop at.
		var board = new GameObject("Board");
		var field = new GameObject("Field");
		field.transform.parent = board.transform;
		SimpleTilt tilt = board.AddComponent<SimpleTilt>();
		tilt.playfield = field.transform;
		tilt.playingGame = true;
		Do("tilt \"Horizontal Tilt\" 0.2", "tilt \"Vertical Tilt\" 0.2", "wait 1");
		Assert.InRange(board.transform.localEulerAngles.x, 30f, 32f);
		Assert.InRange(field.transform.localEulerAngles.z, 30f, 32f);
		Assert.Contains("Timer: 00:01.0", Do("press x", "wait 1"));
	}

	[Fact]
	public void Control_clamps_both_axes_on_both_sides()
	{
		Play("Gentle", "1 Player");
		// Horizontal tilt turns Frame about z, and vertical tilt turns Playfield about x. At +1
		// and -1 each is clamped to 15 or 345.
		Transform frame = Find("Frame").transform, playfield = Find("Playfield").transform;
		Do("tilt \"Horizontal Tilt\" 1", "tilt \"Vertical Tilt\" 1", "wait 1");
		Assert.Equal(15f, frame.localEulerAngles.z, 3);
		Assert.Equal(345f, playfield.localEulerAngles.x, 3);
		Do("tilt \"Horizontal Tilt\" -1", "tilt \"Vertical Tilt\" -1", "wait 1");
		Assert.Equal(345f, frame.localEulerAngles.z, 3);
		Assert.Equal(15f, playfield.localEulerAngles.x, 3);
	}

	[Fact]
	public void Clock_leaves_out_a_pause_and_stops_at_the_goal()
	{
		Play("Gentle", "1 Player");
		Assert.Contains("Timer: 00:01.0", Do("press x", "wait 1"));
		// While the game is paused, two seconds pass without moving the clock. Resume then adds
		// one second, giving 2.0, and reaching the goal freezes it there.
		Do("press \"Give Up\"");
		Assert.Contains("Timer: 00:01.0", Do("wait 2"));
		Assert.Contains("Timer: 00:02.0", Do("click Resume", "wait 1"));
		Do("touch Goal Ball");
		Assert.Contains("Timer: 00:02.0", Do("wait 1"));
	}

	[Fact]
	public void Abort_menu_pauses_the_maze_Resume_goes_on_and_Quit_Level_returns_to_level_select()
	{
		Play("Gentle", "1 Player");
		Do("wait 1");
		var paused = Do("press \"Give Up\"");
		Assert.Contains("sound: pause", paused);
		Assert.Contains("Abort Menu: Paused", paused);
		// The pause holds the ball and ignores tilt, since Frame stays at 0. Resume restores both.
		Assert.Contains("kinematic True", Show("Ball"));
		Do("tilt \"Horizontal Tilt\" 1", "wait 1");
		Assert.Contains("angles (0.0, 0.0, 0.0)", Show("Frame"));
		Assert.DoesNotContain("Abort Menu: Paused", Do("click Resume", "wait 1"));
		Assert.Contains("kinematic False", Show("Ball"));
		Assert.Contains("angles (0.0, 0.0, 15.0)", Show("Frame"));
		Do("press \"Give Up\"");
		Assert.Equal("scene: classic_1_LevelSelect", Do("click \"Quit Level\"")[0]);
	}

	[Fact]
	public void Goal_copies_a_firework_stops_the_clock_and_freezes_the_maze_until_space()
	{
		Play("Gentle", "2 Players");
		Do("press x", "wait 1");
		// Any ball can end the race at either goal; here ball 1 reaches goal 2. The goal then
		// latches, so a second ball gives no sound. Clock, balls and boards all stay frozen until
		// space moves on, and player 1 is named the winner.
		var reached = Do("touch \"Goal 2\" \"Ball 1\"");
		Assert.Contains("sound: goal", reached);
		Assert.Contains("Hit Enter: Hit space to go on", reached);
		Assert.Contains(Engine.Objects, g => g.name == "Firework(Clone)");
		Assert.DoesNotContain("sound: goal", Do("touch \"Goal 2\" \"Ball 2\""));
		Assert.Contains("Timer: 00:01.0", Do("tilt \"Horizontal Tilt\" 1", "tilt \"Horizontal Tilt 2\" 1", "wait 1"));
		Assert.Contains("kinematic True", Show("Ball 1"));
		Assert.Contains("kinematic True", Show("Ball 2"));
		Assert.Contains("angles (0.0, 0.0, 0.0)", Show("Frame"));
		Assert.Contains("angles (0.0, 0.0, 0.0)", Show("Frame 2"));
		var complete = Do("press space");
		Assert.Equal("scene: classic_MazeComplete", complete[0]);
		Assert.Contains("Completion Prompt: Player 1 won with a time of", complete);
		Assert.Contains("Your Time: 00:01.0", complete);
	}

	[Fact]
	public void Goal_latches_on_the_first_ball_and_an_unknown_tag_leaves_the_winner_as_it_was()
	{
		Play("Gentle", "2 Players");
		// A collider without a ball's name touches the goal first and latches it without setting a
		// winner. The later Ball 2 is then ignored, so the plain completion prompt appears instead
		// of "Player N won".
		new GameObject("Stranger").AddComponent<Collider>();
		Do("touch \"Goal 1\" Stranger", "touch \"Goal 1\" \"Ball 2\"");
		Assert.Contains("Completion Prompt: You completed this maze in", Do("press space"));
	}

	[Fact]
	public void Score_counts_points_and_the_goal_stops_the_clock_and_freezes_the_maze()
	{
		ClearTimes();
		Play("Gentle", "1 Player");
		Do("press x", "wait 1");
		// A total of 2 does not end the maze, while reaching 3 here acts like the goal: the 1.0 s
		// time counts as a high score, the ball is held and the clock stops.
		Assert.Contains("Score: 2", Do("send Score AddToScore 2"));
		var reached = Do("send Score AddToScore 1");
		Assert.Contains("Score: 3", reached);
		Assert.Contains("Hit Enter: Hit space to go on", reached);
		Assert.Contains(reached, line => line.StartsWith("New High Score: 1.0"));
		Assert.Contains("kinematic True", Show("Ball"));
		Assert.Contains("Timer: 00:01.0", Do("wait 1"));
	}

	[Fact]
	public void A_placed_time_asks_for_initials_then_the_table_shows_them()
	{
		// ClearTimes leaves 25 s as the best time, so 1.0 s takes slot 1 and pushes the default
		// COM to slot 2.
		ClearTimes();
		Play("Gentle", "1 Player");
		Do("press x", "wait 1", "touch Goal Ball");
		var complete = Do("press space");
		Assert.Contains("Your score is in slot 1", complete);
		Assert.Contains("sound: new score", complete);
		Assert.Contains("Your Time: 00:01.0", complete);
		Assert.Contains("Initials Prompt: Enter your initials:    ", complete);
		Assert.DoesNotContain("Continue: Continue", complete);
		// In "AB\bCDE", the backspace removes B, and E is refused because three letters are
		// already there. That makes ACD and four keypress sounds, for A, B, C and D. The name
		// shows red until the newline saves it.
		var typed = Do("type \"AB\\bCDE\"");
		Assert.Contains("Initials: ACD (red)", typed);
		Assert.Equal(4, typed.Count(line => line == "sound: keypress"));
		Assert.Contains("sound: backspace", typed);
		var saved = Do("type \"\\n\"");
		Assert.Contains("Initials: ACD", saved);
		Assert.Contains("Continue: Continue", saved);
		var table = Do("click Continue");
		Assert.Equal("scene: classic_1_LevelSelect", table[0]);
		Assert.Contains("Time1: 00:01.0", table);
		Assert.Contains("Name1: ACD", table);
		Assert.Contains("Name2: COM", table);
	}

	[Fact]
	public void Empty_initials_save_as_question_marks_and_a_slow_time_shows_COM_and_Continue()
	{
		ClearTimes();
		Play("Gentle", "1 Player");
		// A backspace on no letters and then a newline saves "???". With a 0 s run in slot 1, the
		// table reads 0, 25, 30, 35, 40, so the later 50 s run places nowhere. It then shows COM
		// and Continue without asking for initials.
		Do("press x", "touch Goal Ball", "press space", "type \"\\b\\n\"");
		Assert.Equal("???", PlayerPrefs.GetString("classic_1_0_1_name"));
		Do("click Continue", "click \"1 Player\"", "press x", "wait 50", "touch Goal Ball");
		var slow = Do("press space");
		Assert.Contains("No High Score", slow);
		Assert.Contains("Initials: COM", slow);
		Assert.Contains("Continue: Continue", slow);
		Assert.DoesNotContain(slow, line => line.StartsWith("Initials Prompt"));
	}

	[Fact]
	public void Camera_faces_away_from_the_ball_by_degrees_or_at_once_and_the_label_keeps_its_angles()
	{
		Play("Gentle", "1 Player");
		// Show prints zero angles while the world yaw is between 1 and 30, so the two differ. In
		// one-player mode the camera reaches (318, 180, 0) over several seconds. In two-player
		// mode, after only 0.1 s, it has already turned, with a roll of 180. The label keeps zero
		// angles throughout.
		Assert.Contains("angles (0.0, 0.0, 0.0)", Show("Camera"));
		Assert.InRange(Find("Camera").transform.eulerAngles.y, 1f, 30f);
		Do("wait 3", "tilt \"Horizontal Tilt\" 1", "tilt \"Vertical Tilt\" 1", "wait 1");
		Assert.Contains("angles (318.0, 180.0, 0.0)", Show("Camera"));
		Assert.Contains("angles (0.0, 0.0, 0.0)", Show("Label"));
		Do("send Main AbortLevel", "click \"2 Players\"", "wait 0.1");
		Assert.Contains("angles (318.0, 180.0, 180.0)", Show("Camera"));
	}
}
