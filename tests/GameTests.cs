/*
 * Plays the tooth-pulling game end to end through a Harness that types keys, presses arrow keys
 * and reads the program's variables by name, such as "main_pliars". Start brings a game up to its
 * first turn, Teeth overwrites the board so a test knows which tooth is sore, and MoveTo steps the
 * pliers one key at a time, waiting after each key for the program to catch up. In these tests a
 * tooth "1" is still in, "0" has been pulled and counts in main_holes, and "2" is the sore one.
 * Each using block runs its own Harness.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class GameTests
{
	// The number of players, then "no" to the directions, each once the program asks for it: the first turn has begun.
	private static void Start(Harness game, string players)
	{
		game.Type(players);
		Harness.Wait(() => game.Var("io_cls") == "directions_yes_no");
		game.Type("no\r");
		Harness.Wait(() => game.Var("io_cls") == "presses");
	}

	private static void Teeth(Harness game, string teeth, string holes)
	{
		// Copies one character per tooth into the private var__main_teeth array from index 0, so a
		// fifteen-character string sets every tooth.
		game.Run(() => teeth.Select(t => t.ToString()).ToArray().CopyTo((string[])typeof(Dbasic.b4p).GetField("var__main_teeth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(game.Program), 0));
		game.SetVar("main_holes", holes);
	}

	private static void MoveTo(Harness game, int tooth)
	{
		// Starts from the program's own pliers position and moves one step per key towards tooth,
		// so going from 0 to 3 takes three Right presses, each waited for before the next.
		for (int at = int.Parse(game.Var("main_pliars")); at != tooth; )
		{
			game.KeyDown(tooth > at ? Keys.Right : Keys.Left);
			at += Math.Sign(tooth - at);
			Harness.Wait(() => game.Var("main_pliars") == at.ToString());
		}
	}

	[Fact]
	public void PlayersAreTypedAsADigitAndAWrongOneAsksAgain()
	{
		using (Harness game = new Harness())
		{
			game.Type("a");
			// A letter is not taken as a number of players, so the box stays empty.
			Assert.Equal("", game.Text("__io_first"));
			game.Type("7");
			// 7 is refused as well and the program keeps asking; its text still goes to
			// displayed.txt.
			Assert.Equal("number_of_players", game.Var("io_cls"));
			game.Type("3\r");
			Harness.Wait(() => game.Var("main_players") == "3");
			// Three players are all people, so main_pac stays empty.
			Assert.Equal("", game.Var("main_pac"));
			Assert.Equal("directions_yes_no", game.Var("io_cls"));
			Assert.Contains("7 = 55", File.ReadAllText(Path.Combine(Harness.Dir, "displayed.txt")));
		}
		using (Harness game = new Harness())
		{
			// One player gets pac as player 2, with no Enter needed.
			game.Type("1");
			Harness.Wait(() => game.Var("main_pac") == "2");
			Assert.Equal("2", game.Var("main_players"));
		}
		using (Harness game = new Harness())
		{
			// Two players are asked whether pac joins; yes makes it player 3.
			game.Type("2");
			Harness.Wait(() => game.Var("io_cls") == "player2Pac");
			game.Type("yes\r");
			Harness.Wait(() => game.Var("main_pac") == "3");
			Assert.Equal("3", game.Var("main_players"));
			Assert.Equal("directions_yes_no", game.Var("io_cls"));
		}
	}

	[Fact]
	public void DirectionsThenAnyKeyStartsTheGameWithTheArrowKeysWorking()
	{
		using (Harness game = new Harness())
		{
			game.Type("3");
			Harness.Wait(() => game.Var("io_cls") == "directions_yes_no");
			// Any answer other than yes or no asks again, and io_cls changes to
			// "Directions_Yes_No".
			game.Type("maybe\r");
			Harness.Wait(() => game.Var("io_cls") == "Directions_Yes_No");
			game.Type("yes\r");
			Harness.Wait(() => game.Var("io_cls") == "prestart");
			// After the directions any key starts the game, and the arrows then move the pliers.
			game.Type("x");
			Harness.Wait(() => game.Var("io_cls") == "presses");
			game.KeyDown(Keys.Right);
			Harness.Wait(() => game.Var("main_pliars") == "1");
		}
		using (Harness game = new Harness())
		{
			Start(game, "3");
			Assert.Equal("1", game.Var("main_turn"));
		}
	}

	[Fact]
	public void ATurnMovesThePliersAndPullsTeethUntilTheSoreOne()
	{
		using (Harness game = new Harness())
		{
			Start(game, "3");
			// Tooth 5 is sore and nothing has been pulled yet.
			Teeth(game, "111112111111111", "0");
			game.KeyDown(Keys.Left);
			// Left at tooth 0 and Right at tooth 14 leave the pliers where they are, so the ends
			// don't wrap.
			Assert.Equal("0", game.Var("main_pliars"));
			MoveTo(game, 14);
			game.KeyDown(Keys.Right);
			Assert.Equal("14", game.Var("main_pliars"));
			MoveTo(game, 3);
			// Enter then space pulls good tooth 3: one hole, and the turn passes to player 2.
			game.Type("\r ");
			Harness.Wait(() => game.Var("main_turn") == "2");
			Assert.Equal("0", game.Teeth()[3]);
			Assert.Equal("1", game.Var("main_holes"));
			// Another space leaves the turn change for the next player's key presses.
			game.Type(" ");
			Harness.Wait(() => game.Var("io_cls") == "presses");
			Assert.Equal("2", game.Var("main_turn"));
			MoveTo(game, 5);
			game.Type(" ");
			// Pulling sore tooth 5 ends the game, and the arrows then do nothing.
			Harness.Wait(() => game.Var("io_cls") == "play_again");
			game.KeyDown(Keys.Right);
			Assert.Equal("5", game.Var("main_pliars"));
		}
	}

	[Fact]
	public void PacTakesItsTurnItself()
	{
		using (Harness game = new Harness())
		{
			Start(game, "1");
			// With 12 holes and two good teeth left, pac pulls both on its own turn: 12 + 2 = 14
			// holes and every tooth "0".
			Teeth(game, "100001000000000", "12");
			game.Type(" ");
			Harness.Wait(() => game.Var("main_holes") == "14");
			Assert.Equal(new string('0', 15), string.Concat(game.Teeth()));
		}
		using (Harness game = new Harness())
		{
			Start(game, "1");
			// Here pac pulls sore tooth 5, which ends the game and stays marked "2".
			Teeth(game, "100002000000000", "0");
			game.Type(" ");
			Harness.Wait(() => game.Var("io_cls") == "play_again");
			Assert.Equal("2", game.Teeth()[5]);
		}
	}

	[Fact]
	public void TheFourteenthGoodToothWinsAndPlayingAgainPutsTheTeethBack()
	{
		using (Harness game = new Harness())
		{
			Start(game, "3");
			// Thirteen holes plus good tooth 0 under the pliers make the fourteenth, which wins.
			Teeth(game, "100002000000000", "13");
			game.Type(" ");
			Harness.Wait(() => game.Var("io_cls") == "play_again");
			Assert.Equal("14", game.Var("main_holes"));
			// Playing again puts back fourteen good teeth and one sore one, with no holes.
			game.Type("yes\r");
			Harness.Wait(() => game.Var("main_holes") == "0");
			Assert.Equal(14, game.Teeth().Count(t => t == "1"));
			Assert.Equal(1, game.Teeth().Count(t => t == "2"));
			Assert.Equal("presses", game.Var("io_cls"));
			game.KeyDown(Keys.Right);
			Harness.Wait(() => game.Var("main_pliars") == "1");
			// Tooth 0 is made sore so that pulling it ends this game; "no" then ends the program.
			Teeth(game, "200000000000000", "0");
			MoveTo(game, 0);
			game.Type(" ");
			Harness.Wait(() => game.Var("io_cls") == "play_again");
			game.Type("no\r");
			Assert.True(game.Ended());
		}
	}

	[Fact]
	public void CloseFromTheMenuOrTheWindowEndsTheProgram()
	{
		using (Harness game = new Harness())
		{
			game.Type("1");
			Harness.Wait(() => game.Var("io_cls") == "directions_yes_no");
			Assert.True(File.Exists(Path.Combine(Harness.Dir, "displayed.txt")));
			// The Close menu item ends the program and removes displayed.txt.
			game.Click("__io_closeprogram");
			Assert.True(game.Ended());
			Assert.False(File.Exists(Path.Combine(Harness.Dir, "displayed.txt")));
		}
		using (Harness game = new Harness())
		{
			// Closing the main window ends the program too.
			game.Post(() => game.Form.Close());
			Assert.True(game.Ended());
		}
	}
}
