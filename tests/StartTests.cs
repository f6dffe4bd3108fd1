/*
 * Checks the first start: with the crocadile file deleted, the Reminder box appears and the file
 * is created, the main form gets its title and its Close and Options menus, and the players box
 * has the focus; a second start shows no reminder.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartShowsTheReminderOnceThenWaitsForPlayers()
	{
		File.Delete(Path.Combine(Harness.Dir, "crocadile"));
		// This Harness is made to answer the Reminder box with OK.
		using (Harness game = new Harness("Reminder", DialogResult.OK))
		{
			Assert.Equal("Crocadile Dentist", game.Read(() => game.Form.Text));
			// Menu items appear in the order the program adds them, Close before Options.
			Assert.Equal(new[] { "Close", "Options" }, game.Read(() => game.Form.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray()));
			Assert.Equal(new[] { "Send Message to RenraDex", "Check for Updates", "Check for Announcements" }, game.Read(() => game.Form.Menu.MenuItems[1].MenuItems.Cast<MenuItem>().Select(m => m.Text).ToArray()));
			Assert.True(File.Exists(Path.Combine(Harness.Dir, "crocadile")));
			Assert.Equal("number_of_players", game.Var("io_cls"));
			Assert.True(game.Read(() => game.Control<Control>("__io_first").Focused));
		}
		using (Harness game = new Harness())
		{
			Assert.False(game.Showing("Reminder"));
		}
	}
}
