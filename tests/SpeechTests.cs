using System.IO;
using System.Windows.Forms;
using Xunit;

// The io module's subs, run from htSubs by name as a caller reaches them.
public class SpeechTests
{
	private static SpeechLibDesktop.SpeechLibDesktop Speech(Harness game)
	{
		return game.Control<SpeechLibDesktop.SpeechLibDesktop>("__io_spl");
	}

	// Whether the voices are still being listed: that loop lets keys in while it runs.
	private static bool Listing(Harness game)
	{
		bool listing = false;
		game.Run(() => listing = System.Environment.StackTrace.Contains("__io_speechsettings"));
		return listing;
	}

	private static void Settings(Harness game, string keys)
	{
		game.Type("\x1b");
		Harness.Wait(() => game.Var("io_seing") == "1");
		game.Type(keys);
		game.Run(() => { });
	}

	[Fact]
	public void SpeechSettingsSetTheRateAndVoiceSaveThemAndCancel()
	{
		File.Delete(Path.Combine(Harness.Dir, "SpeechSettings.bsf"));
		using (Harness game = new Harness())
		{
			game.Sub("__io_wantspeech");
			Harness.Wait(() => Speech(game));
			Settings(game, "2");
			Assert.Equal("3", game.Var("io_seing"));
			game.Type("15\r");
			Harness.Wait(() => game.Var("io_seing") == "0");
			Assert.Equal(5, Speech(game).SpeechRate);
			Settings(game, "2");
			game.Type("25\r");
			Harness.Wait(() => Speech(game).SpeechRate == 0);
			Settings(game, "1");
			game.Type("0");
			Harness.Wait(() => !Listing(game));
			game.Type("\r");
			Harness.Wait(() => Listing(game));
			game.Type("3");
			Harness.Wait(() => !Listing(game));
			game.Type("\r");
			Harness.Wait(() => game.Var("io_seing") == "0");
			Assert.Equal(2, Speech(game).Voice);
			Settings(game, "2");
			game.Type("15\r");
			Settings(game, "3");
			Assert.Equal("0", game.Var("io_seing"));
			Assert.Equal(2, Speech(game).Voice);
			Assert.Equal(5, Speech(game).SpeechRate);
			Assert.Equal("2\r\n5\r\n", File.ReadAllText(Path.Combine(Harness.Dir, "SpeechSettings.bsf")).Replace("\r", "").Replace("\n", "\r\n"));
			Settings(game, "4");
			Assert.Equal(0, Speech(game).Voice);
			Assert.Equal(0, Speech(game).SpeechRate);
			game.Sub("__io_wantspeech");
			Harness.Wait(() => Speech(game).SpeechRate == 5);
			Assert.Equal(2, Speech(game).Voice);
		}
	}

	[Fact]
	public void PrintAndTimeShowsAndSpeaksTheTextThenRunsTheSub()
	{
		using (Harness game = new Harness())
		{
			game.Sub("__io_wantspeech");
			game.Sub("__io_printandtime", "Pick a tooth", "2", "nothing");
			Harness.Wait(() => game.Var("io_cls") == "presses");
			Assert.True(game.Control<Control>("__io_first").Visible);
			Assert.Contains("Pick a tooth", File.ReadAllText(Path.Combine(Harness.Dir, "displayed.txt")));
		}
	}

	[Fact]
	public void DisplayStatusShowsTheTextAndRunsTheSubAfterTheSeconds()
	{
		using (Harness game = new Harness())
		{
			game.Sub("__io_displaystatus", "First status", "0", "nothing");
			game.Run(() => { });
			Assert.Equal("First status", game.Control<Label>("__io_label1").Text);
			Assert.False(game.Control<Timer>("__io_go").Enabled);
			game.Sub("__io_displaystatus", "Second status", "1", "nothing");
			game.Run(() => { });
			Assert.True(game.Control<Label>("__io_label2").Visible);
			Assert.Equal("Second status", game.Control<Label>("__io_label2").Text);
			Assert.Equal("number_of_players", game.Var("io_cls"));
			Harness.Wait(() => game.Var("io_cls") == "presses");
		}
	}

	[Fact]
	public void DoneReadingHandsTheNextKeyToTheSub()
	{
		using (Harness game = new Harness())
		{
			game.Sub("__io_donereading", "nothing");
			game.Run(() => { });
			Assert.Equal("NextSub", game.Var("io_cls"));
			game.Type("5");
			Harness.Wait(() => game.Var("io_cls") == "presses");
		}
	}
}
