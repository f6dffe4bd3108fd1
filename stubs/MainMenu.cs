// Replacement for the MainMenu library: a form's menu bar built on System.Windows.Forms.MainMenu and MenuItem.
using System;
using System.Windows.Forms;

namespace MainMenu
{
	public class MainMenu
	{
		private System.Windows.Forms.MainMenu menu;

		public MainMenu(int size)
		{
		}

		public void NewMainMenu()
		{
			menu = new System.Windows.Forms.MainMenu();
		}

		public void AddMenuItem(object itemRef)
		{
			menu.MenuItems.Add((System.Windows.Forms.MenuItem)itemRef);
		}

		public void AddMainMenu(Form form)
		{
			form.Menu = menu;
		}
	}

	public class MenuItem
	{
		private System.Windows.Forms.MenuItem item;

		public event EventHandler Click;

		public object ControlRef
		{
			get { return item; }
		}

		// The fourth flag is false at every caller and changes nothing here; the last says whether the item raises Click.
		public void NewMenuItem(string text, bool enabled, bool isChecked, bool unused, bool raisesClick)
		{
			item = new System.Windows.Forms.MenuItem(text);
			item.Enabled = enabled;
			item.Checked = isChecked;
			if (raisesClick) item.Click += delegate(object sender, EventArgs e) { if (Click != null) Click(this, e); };
		}

		public void AddMenuItem(object itemRef)
		{
			item.MenuItems.Add((System.Windows.Forms.MenuItem)itemRef);
		}
	}
}
