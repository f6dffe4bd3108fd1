/*
 * Tests the program's online features against the folder Harness.Server, whose files the program
 * reads and writes: an "offline" file makes it unreachable, updates/croc.txt names the offered
 * version and zip, announcement.txt holds what is announced, and messages and errorlog.txt receive
 * what is sent. Each test answers the program's message boxes by their titles and checks what was
 * shown, written or printed. Dispose runs after every test and puts the server back online,
 * offering version 1.0, with no announcement.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using Xunit;

// Updates, announcements, messages and error reports against the RenraDex server replacement.
public class ServerTests : IDisposable
{
	private const string Announcement = "THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.";

	private static string OnServer(string file)
	{
		return Path.Combine(Harness.Server, file);
	}

	private static void Offline(bool offline)
	{
		// Only the file's presence counts; its content is empty.
		if (offline) File.WriteAllText(OnServer("offline"), "");
		else File.Delete(OnServer("offline"));
	}

	private static void Version(string version, string file)
	{
		// croc.txt holds the version, the zip's name twice, then the feature text, so
		// Version("2.0", "crock.zip") offers 2.0 with the text "New teeth.".
		File.WriteAllText(OnServer("updates/croc.txt"), version + "\n" + file + "\n" + file + "\nNew teeth.\n");
	}

	public void Dispose()
	{
		Offline(false);
		Version("1.0", "crock.zip");
		File.Delete(OnServer("announcement.txt"));
	}

	[Fact]
	public void TheAnnouncementIsShownAtStartAndFromTheMenu()
	{
		File.WriteAllText(OnServer("announcement.txt"), "Teeth are on sale.");
		using (Harness game = new Harness())
		{
			// The announcement appears at start under its own title and again from the menu.
			Assert.Contains("Teeth are on sale.", game.Answer(Announcement, DialogResult.OK));
			game.Click("__io_checkforannouncements");
			Assert.Contains("Teeth are on sale.", game.Answer(Announcement, DialogResult.OK));
			File.Delete(OnServer("announcement.txt"));
			game.Click("__io_checkforannouncements");
			// Without the file, and also with the server offline, the menu answers that there is
			// nothing new.
			Assert.Contains("There are no new important announcements at this time.", game.Answer("Check for Announcements", DialogResult.OK));
			Offline(true);
			game.Click("__io_checkforannouncements");
			Assert.Contains("There are no new important announcements at this time.", game.Answer("Check for Announcements", DialogResult.OK));
		}
		using (Harness game = new Harness())
		{
			// A new start with no announcement file shows no announcement box.
			Assert.False(game.Showing(Announcement));
		}
	}

	[Fact]
	public void NoUpdateAtTheSameVersionOrWithoutTheServer()
	{
		using (Harness game = new Harness())
		{
			game.Click("__io_checkforupdates");
			// The server offers 1.0, the program's own version, so only the answer box appears;
			// its text is checked once offline.
			game.Answer("Update Request", DialogResult.OK);
			Offline(true);
			game.Click("__io_checkforupdates");
			Assert.Contains("There are no updates available for this program.", game.Answer("Update Request", DialogResult.OK));
		}
	}

	[Fact]
	public void AnUpdateIsReadDownloadedUnpackedAndRestarted()
	{
		File.Delete(OnServer("updates/crock.zip"));
		// Builds crock.zip with one entry inside a folder, so unpacking must also create
		// sounds-new under Harness.Dir.
		using (ZipArchive zip = ZipFile.Open(OnServer("updates/crock.zip"), ZipArchiveMode.Create))
		using (StreamWriter writer = new StreamWriter(zip.CreateEntry("sounds-new/teeth.txt").Open()))
		{
			writer.Write("new");
		}
		// Removes the file left by earlier runs so the check at the end proves this update wrote
		// it.
		File.Delete(Path.Combine(Harness.Dir, "sounds-new/teeth.txt"));
		using (Harness game = new Harness())
		{
			Version("2.0", "crock.zip");
			game.Click("__io_checkforupdates");
			// Yes shows the features form with the text taken from croc.txt.
			Assert.Contains("CrocadileDentist version 2.0 is now available!", game.Answer("Updater", DialogResult.Yes));
			Harness.Wait(() => game.Read(() => game.Control<Form>("__updater_features").Visible));
			Assert.Equal("New teeth.", game.Text("__updater_updates"));
			// Typing into the features text leaves it unchanged.
			game.Type("x", "__updater_updates");
			Assert.Equal("New teeth.", game.Text("__updater_updates"));
			game.Click("__updater_closefeatures");
			// Closing the features leads to Downloader; yes downloads and unpacks, and after the
			// Update! box the program ends.
			game.Answer("Downloader", DialogResult.Yes);
			game.Answer("Update!", DialogResult.OK);
			Assert.True(game.Ended());
		}
		Assert.Equal("new", File.ReadAllText(Path.Combine(Harness.Dir, "sounds-new/teeth.txt")));
		// The restart shows in Harness.Printed as a RunAppAtTime line for crock.exe in
		// Harness.Dir.
		Assert.Contains("RunAppAtTime: " + Path.Combine(Harness.Dir, "crock.exe"), Harness.Printed.ToString());
	}

	[Fact]
	public void AFailedDownloadOffersRetryAndACorruptZipIsReported()
	{
		using (Harness game = new Harness())
		{
			Version("2.0", "missing.zip");
			game.Click("__io_checkforupdates");
			// No to the features goes straight on to Downloader.
			game.Answer("Updater", DialogResult.No);
			game.Answer("Downloader", DialogResult.Yes);
			// A missing zip offers a retry; Retry fails again, and Cancel leads to an Error box.
			game.Answer("Cannot download files", DialogResult.Retry);
			game.Answer("Cannot download files", DialogResult.Cancel);
			game.Answer("Error", DialogResult.OK);
			// A zip name starting with "../" gives an Error box with no retry prompt.
			Version("2.0", "../outside.zip");
			game.Click("__io_checkforupdates");
			game.Answer("Updater", DialogResult.No);
			game.Answer("Downloader", DialogResult.Yes);
			game.Answer("Error", DialogResult.OK);
			// A file that is not a zip is downloaded but cannot be unpacked, which gives Update
			// Unsuccessful.
			File.WriteAllText(OnServer("updates/broken.zip"), "not a zip");
			Version("2.0", "broken.zip");
			game.Click("__io_checkforupdates");
			game.Answer("Updater", DialogResult.No);
			game.Answer("Downloader", DialogResult.Yes);
			game.Answer("Update Unsuccessful", DialogResult.OK);
		}
		// The broken download is deleted and reported to errorlog.txt with the program's name and
		// version.
		Assert.False(File.Exists(Path.Combine(Harness.Dir, "broken.zip")));
		Assert.Contains("program=CrocadileDentist; version=1.0; desc=broken.zip is reported as corrupted.", File.ReadAllText(OnServer("errorlog.txt")));
	}

	[Fact]
	public void AMessageIsWrittenNamedAndUploaded()
	{
		File.Delete(OnServer("messages/John Smith.txt"));
		using (Harness game = new Harness())
		{
			game.Click("__io_sendmessage");
			// Send Message opens the emailer with the focus in textbox1; Tab then moves to
			// textbox2, which holds the typed text.
			Harness.Wait(() => game.Read(() => game.Control<Control>("__emailer_textbox1").Focused));
			game.Type("Short", "__emailer_textbox1");
			game.Type("\t", "__emailer_textbox1");
			Harness.Wait(() => game.Read(() => game.Control<Control>("__emailer_textbox2").Focused));
			Assert.Equal("Short", game.Text("__emailer_textbox2"));
			// Five letters are refused; with " teeth, please." added the program asks for a name
			// in textbox1.
			game.Click("__emailer_sendthemessage");
			game.Answer("Invalid Input", DialogResult.OK);
			game.Type(" teeth, please.", "__emailer_textbox2");
			game.Click("__emailer_sendthemessage");
			Harness.Wait(() => game.Text("__emailer_textbox1").StartsWith("Please enter your first and last name"));
			// A name without a space is refused; the name with a space is then given in textbox2,
			// and the message is stored under that name in messages.
			game.Type("JohnSmith", "__emailer_textbox1");
			game.Click("__emailer_sendthemessage");
			game.Answer("Invalid Input", DialogResult.OK);
			game.Run(() => game.Control<Control>("__emailer_textbox2").Text = "John Smith");
			game.Click("__emailer_sendthemessage");
			game.Answer("Emailer", DialogResult.OK);
			Harness.Wait(() => !game.Read(() => game.Control<Form>("__emailer_form1").Visible));
			// A second message reuses the name given before, without asking again, and ends up in
			// the same file.
			game.Click("__io_sendmessage");
			Harness.Wait(() => game.Read(() => game.Control<Form>("__emailer_form1").Visible));
			game.Run(() => game.Control<Control>("__emailer_textbox2").Text = "A second message.");
			game.Click("__emailer_sendthemessage");
			game.Answer("Emailer", DialogResult.OK);
			Harness.Wait(() => !game.Read(() => game.Control<Form>("__emailer_form1").Visible));
		}
		string message = File.ReadAllText(OnServer("messages/John Smith.txt"));
		// The file carries the day the test runs, in this long date format.
		Assert.Contains("Message written on " + DateTime.Now.ToString("dddd, MMMM dd, yyyy"), message);
		Assert.Contains("Short teeth, please.", message);
		Assert.Contains("A second message.", message);
	}

	[Fact]
	public void AMessageWithoutTheServerIsRetriedLaterAndCancelCloses()
	{
		// With the server offline the message fails only after the name is given.
		Offline(true);
		using (Harness game = new Harness())
		{
			game.Click("__io_sendmessage");
			Harness.Wait(() => game.Read(() => game.Control<Form>("__emailer_form1").Visible));
			game.Run(() => game.Control<Control>("__emailer_textbox2").Text = "Ten letters or more");
			game.Click("__emailer_sendthemessage");
			Harness.Wait(() => game.Text("__emailer_textbox1").StartsWith("Please enter your first and last name"));
			game.Run(() => game.Control<Control>("__emailer_textbox2").Text = "John Smith");
			game.Click("__emailer_sendthemessage");
			Assert.Contains("unable to send your message", game.Answer("Emailer", DialogResult.OK));
			// A later retry shows up as TrySendingAgain.exe in Harness.Printed.
			Assert.Contains("TrySendingAgain.exe", Harness.Printed.ToString());
			// Cancel hides the emailer.
			game.Click("__emailer_cancelmessage");
			Harness.Wait(() => !game.Read(() => game.Control<Form>("__emailer_form1").Visible));
		}
	}

	[Fact]
	public void AnErrorReportIsRecordedOrKeptForLater()
	{
		File.Delete(Path.Combine(Harness.Dir, "error.dat"));
		using (Harness game = new Harness())
		{
			// softwaremessage sends an error report straight to errorlog.txt, its text following
			// desc=.
			game.Sub("__emailer_softwaremessage", "Sore tooth: 3 of 15");
			Assert.Contains("desc=Sore tooth: 3 of 15", File.ReadAllText(OnServer("errorlog.txt")));
			Offline(true);
			// Offline, the report is kept in error.dat and TrySendingErrorAgain.exe is printed.
			game.Sub("__emailer_softwaremessage", "Offline");
			Assert.Contains("TrySendingErrorAgain.exe", Harness.Printed.ToString());
		}
		// error.dat holds the program name, the version and the text, one per line; removing \r
		// makes the check ignore line-ending style.
		Assert.Equal("CrocadileDentist\n1.0\nOffline\n", File.ReadAllText(Path.Combine(Harness.Dir, "error.dat")).Replace("\r", ""));
	}
}
