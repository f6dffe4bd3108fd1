/*
 * Tests the io module's speech settings and its subs that show text, reading the speech object
 * __io_spl and the io variables between key presses. Settings waits until no choice is open,
 * presses Escape and types the menu keys, with io_seing showing the step: 0 when closed, 1 at the
 * menu, 3 after choosing the rate. Listing tells from the stack trace taken in a Run callback
 * whether the voice-listing sub is still running, so a test can time its next key.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

// The io module's subs, run from htSubs by name as a caller reaches them.
public class SpeechTests
{
	private static int Voice(Harness game)
	{
		return game.Read(() => game.Control<SpeechLibDesktop.SpeechLibDesktop>("__io_spl").Voice);
	}

	private static int Rate(Harness game)
	{
		return game.Read(() => game.Control<SpeechLibDesktop.SpeechLibDesktop>("__io_spl").SpeechRate);
	}

	// Whether the voices are still being listed: that loop lets keys in while it runs.
	private static bool Listing(Harness game)
	{
		bool listing = false;
		game.Run(() => listing = System.Environment.StackTrace.Contains("__io_speechsettings"));
		return listing;
	}

	// Escape opens the speech settings, once the last choice is done; then the keys choose.
	private static void Settings(Harness game, string keys)
	{
		Harness.Wait(() => game.Var("io_seing") == "0");
		game.Type("\x1b");
		Harness.Wait(() => game.Var("io_seing") == "1");
		game.Type(keys);
	}

	[Fact]
	public void SpeechSettingsSetTheRateAndVoiceSaveThemAndCancel()
	{
		File.Delete(Path.Combine(Harness.Dir, "SpeechSettings.bsf"));
		using (Harness game = new Harness())
		{
			game.Sub("__io_wantspeech");
			Settings(game, "2");
			Assert.Equal("3", game.Var("io_seing"));
			// Typing 15 then Enter sets SpeechRate to 5 and closes the settings.
			game.Type("15\r");
			Harness.Wait(() => game.Var("io_seing") == "0");
			Assert.Equal(5, Rate(game));
			Settings(game, "2");
			// Typing 25 leaves the rate at 5.
			game.Type("25\r");
			Assert.Equal(5, Rate(game));
			// The voice keys are typed only between the listing loop's turns, as Listing reports
			// them, and the choice ends at Voice 2.
			Settings(game, "1");
			game.Type("0");
			Harness.Wait(() => !Listing(game));
			game.Type("\r");
			Harness.Wait(() => Listing(game));
			game.Type("3");
			Harness.Wait(() => !Listing(game));
			game.Type("\r");
			Harness.Wait(() => game.Var("io_seing") == "0");
			Assert.Equal(2, Voice(game));
			Settings(game, "2");
			game.Type("15\r");
			// Choice 3 saves and closes at once, keeping voice 2 and rate 5.
			Settings(game, "3");
			Assert.Equal("0", game.Var("io_seing"));
			Assert.Equal(2, Voice(game));
			Assert.Equal(5, Rate(game));
			// SpeechSettings.bsf holds the voice, then the rate, one per line; line endings are
			// normalised before comparing.
			Assert.Equal("2\r\n5\r\n", File.ReadAllText(Path.Combine(Harness.Dir, "SpeechSettings.bsf")).Replace("\r", "").Replace("\n", "\r\n"));
			// Choice 4 closes without changes, and running wantspeech again keeps the saved
			// values.
			Settings(game, "4");
			Assert.Equal(2, Voice(game));
			Assert.Equal(5, Rate(game));
			game.Sub("__io_wantspeech");
			Assert.Equal(5, Rate(game));
			Assert.Equal(2, Voice(game));
		}
	}

	[Fact]
	public void PrintAndTimeShowsAndSpeaksTheTextThenRunsTheSub()
	{
		using (Harness game = new Harness())
		{
			game.Sub("__io_wantspeech");
			// printandtime shows the text in __io_first, writes it to displayed.txt and leaves
			// io_cls at "presses".
			game.Sub("__io_printandtime", "Pick a tooth", "2", "nothing");
			Assert.Equal("presses", game.Var("io_cls"));
			Assert.True(game.Read(() => game.Control<Control>("__io_first").Visible));
			Assert.Contains("Pick a tooth", File.ReadAllText(Path.Combine(Harness.Dir, "displayed.txt")));
		}
	}

	[Fact]
	public void DisplayStatusShowsTheTextAndRunsTheSubAfterTheSeconds()
	{
		using (Harness game = new Harness())
		{
			// Zero seconds shows the text in label1 and leaves the go timer off.
			game.Sub("__io_displaystatus", "First status", "0", "nothing");
			Assert.Equal("First status", game.Text("__io_label1"));
			Assert.False(game.Read(() => game.Control<Timer>("__io_go").Enabled));
			// One second shows label2 and runs the sub when the timer fires, moving io_cls on to
			// "presses".
			game.Sub("__io_displaystatus", "Second status", "1", "nothing");
			Assert.True(game.Read(() => game.Control<Label>("__io_label2").Visible));
			Assert.Equal("Second status", game.Text("__io_label2"));
			Assert.Equal("number_of_players", game.Var("io_cls"));
			Harness.Wait(() => game.Var("io_cls") == "presses");
		}
	}

	[Fact]
	public void DoneReadingHandsTheNextKeyToTheSub()
	{
		using (Harness game = new Harness())
		{
			// donereading holds io_cls at "NextSub" until the next key, which runs the sub.
			game.Sub("__io_donereading", "nothing");
			Assert.Equal("NextSub", game.Var("io_cls"));
			game.Type("5");
			Harness.Wait(() => game.Var("io_cls") == "presses");
		}
	}
}
