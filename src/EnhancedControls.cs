/*
 * Connects the program's Windows Forms controls and library objects to its subs, which b4p keeps
 * in htSubs under names built from the control name and the event, such as name + "_close". Each
 * control's AddEvents checks whether that sub exists and wires the event only then.
 * AddRunTimeEvent hooks any event by reflection through a Hook that remembers the control name and
 * the sub. Every handler ends in CEnhancedObject.RunSub, which sets b4p.sender before calling the
 * sub's delegate. CEnhancedForm also decides whether a close hides the form or ends the program,
 * and CEnhancedTextBox lets a key press sub swallow the key.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
	// Runs the program's subs for the events of its controls and library objects.
	public class CEnhancedObject
	{
		public readonly b4p main;

		/// <summary>
		/// Maps each menu item or control handled by MetapelEruim to the name its sub names are
		/// built from; a sender missing from the table gives null there and is ignored.
		/// </summary>
		public System.Collections.Hashtable htShemotAzamim = new System.Collections.Hashtable();

		public CEnhancedObject(b4p main)
		{
			this.main = main;
		}

		// Runs a sub with b4p.sender set to the object that raised the event; a key press hands its key on.
		public string RunSub(string subName, string senderName, string key)
		{
			// Set before the call so the sub can read which control raised the event; it is not
			// restored afterwards, so it keeps this name until the next event.
			main.sender = senderName;
			if (key == null)
			{
				// A null key picks the no-argument delegate type, and a one-character key from
				// OnKeyPress picks the one-argument type; the sub's string result is handed back
				// unchanged.
				return ((b4p.del0)main.htSubs[subName])();
			}
			return ((b4p.del1)main.htSubs[subName])(key);
		}

		// The one handler of menu items' Click and ControlEvents' GotFocus.
		public void MetapelEruim(object sender, EventArgs e)
		{
			string name = (string)htShemotAzamim[sender];
			// Menu items run name + "_click" and every other sender runs name + "_gotfocus", so a
			// menu item registered as "io_close" runs "io_close_click".
			string subName = name + (sender is MainMenu.MenuItem ? "_click" : "_gotfocus");
			if (name != null && main.htSubs.ContainsKey(subName))
			{
				RunSub(subName, name, null);
			}
		}

		public object GetControlStringOrRef(string module, string name)
		{
			// Controls are stored in htControls under "_" plus the FixRuntimeControlName form,
			// lower-cased with b4p.cul: "First" in module "io" is looked up as "__io_first".
			return main.htControls["_" + Other.FixRuntimeControlName(name, module).ToLower(b4p.cul)];
		}

		public void AddEventsForUnknownControls(object obj, string name)
		{
			// Every public event of the object's type is tried, and only those with a matching sub
			// (event name lower-cased, as in "name_tick") get a hook, so objects of any class can
			// run subs.
			foreach (EventInfo info in obj.GetType().GetEvents())
			{
				string subName = name + "_" + info.Name.ToLower(b4p.cul);
				if (main.htSubs.ContainsKey(subName))
				{
					AddRunTimeEvent(obj, name, info.Name, subName);
				}
			}
		}

		public void AddRunTimeEvent(object obj, string name, string eventName, string subName)
		{
			// The name is matched ignoring case, so lower-case names taken from sub names still
			// find events such as Click or Tick.
			EventInfo info = obj.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			Hook hook = new Hook(this, name, subName);
			// Raise is bound to this hook instance; CreateDelegate accepts it for handler types
			// whose parameters are object and EventArgs or a class derived from EventArgs.
			info.AddEventHandler(obj, Delegate.CreateDelegate(info.EventHandlerType, hook, typeof(Hook).GetMethod("Raise")));
		}

		/// <summary>
		/// Carries one event's control name and sub so the handler can drop the event's own sender
		/// and args; each AddRunTimeEvent call makes a new hook, so hooking one event twice runs
		/// the sub twice.
		/// </summary>
		private class Hook
		{
			private CEnhancedObject owner;

			private string name;

			private string subName;

			public Hook(CEnhancedObject owner, string name, string subName)
			{
				this.owner = owner;
				this.name = name;
				this.subName = subName;
			}

			public void Raise(object sender, EventArgs e)
			{
				owner.RunSub(subName, name, null);
			}
		}
	}

	public class CEnhancedForm : Form
	{
		public readonly b4p main;

		public string name;

		/// <summary>
		/// Set true by the close sub to keep the form open; OnFormClosing clears it before and
		/// after running the sub, so it holds for that one close only.
		/// </summary>
		public bool cancelClose;

		private string closeSub;

		private System.Drawing.Graphics background;

		public CEnhancedForm(b4p main)
		{
			this.main = main;
		}

		// Draws on the form's background.
		public System.Drawing.Graphics graphics
		{
			get
			{
				if (background == null)
				{
					// Made on first use at the form's size at that moment; later resizes keep this
					// first bitmap, and what is drawn shows through BackgroundImage.
					BackgroundImage = new System.Drawing.Bitmap(Width, Height);
					background = System.Drawing.Graphics.FromImage(BackgroundImage);
				}
				return background;
			}
		}

		public void AddEvents()
		{
			if (main.htSubs.ContainsKey(name + "_close"))
			{
				closeSub = name + "_close";
			}
		}

		// The first form shown before the message loop is the one the loop runs, and closing it ends the program.
		public void show()
		{
			if (main.shownForm == null)
			{
				main.shownForm = this;
				main.mainForm = this;
			}
			Show();
		}

		public void close()
		{
			Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			// Once the program is quitting, the close goes ahead without asking the close sub.
			if (main.quitFlag)
			{
				return;
			}
			cancelClose = false;
			if (closeSub != null)
			{
				main.CEnhancedObject.RunSub(closeSub, name, null);
			}
			// The close sub may itself have quit the program, and then the close is let through as
			// well.
			if (main.quitFlag)
			{
				return;
			}
			// A form other than the main one is never closed here, only hidden, so it can be shown
			// again with its controls; cancelClose keeps any form open and visible.
			if (cancelClose || this != main.mainForm)
			{
				e.Cancel = true;
				if (!cancelClose)
				{
					Hide();
				}
			}
			cancelClose = false;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Only the main form's close ends the program, and this runs after the base class has
			// raised FormClosed.
			if (this == main.mainForm)
			{
				main.CloseProgram();
			}
		}
	}

	public class CEnhancedTextBox : TextBox, IText, IEnhancedControl
	{
		private b4p main;

		public string name;

		// Set by a key press sub to swallow the key.
		public bool handled;

		private string keyPressSub;

		public CEnhancedTextBox(b4p main)
		{
			this.main = main;
		}

		public bool multiline
		{
			get { return Multiline; }
			set { Multiline = value; }
		}

		public void AddEvents()
		{
			if (main.htSubs.ContainsKey(name + "_keypress"))
			{
				keyPressSub = name + "_keypress";
			}
		}

		public void AddRunTimeEvent(string eventName, string subName)
		{
			// Key press is kept here instead of hooked by reflection, because OnKeyPress must hand
			// the key to the sub and read handled back.
			if (eventName.ToLower(b4p.cul) == "keypress")
			{
				keyPressSub = subName;
				return;
			}
			main.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (keyPressSub == null)
			{
				return;
			}
			// A sub may let another key in (DoEvents) before it returns: that key's answer is its own.
			bool outer = handled;
			handled = false;
			main.CEnhancedObject.RunSub(keyPressSub, name, e.KeyChar.ToString());
			// Handled set to true keeps the character out of the box.
			e.Handled = handled;
			handled = outer;
		}
	}

	public class CEnhancedLabel : Label
	{
		public string name;

		public CEnhancedLabel(b4p main)
		{
		}
	}

	public class CEnhancedMenu : MenuItem
	{
		private b4p main;

		public string name;

		public CEnhancedMenu(b4p main)
		{
			this.main = main;
		}

		// Puts the item on the menu bar of the form of that name.
		public void AddToObject(string formName)
		{
			// formName must already be a key of htControls that holds a Form; the first item
			// creates the form's MainMenu, and later items follow in the order of the calls.
			Form form = (Form)main.htControls[formName];
			if (form.Menu == null)
			{
				form.Menu = new System.Windows.Forms.MainMenu();
			}
			form.Menu.MenuItems.Add(this);
		}

		public void AddEvents()
		{
			if (main.htSubs.ContainsKey(name + "_click"))
			{
				// The lambda reads the name field when the click arrives, so the sub it runs
				// follows the item's current name.
				Click += delegate(object sender, EventArgs e) { main.CEnhancedObject.RunSub(name + "_click", name, null); };
			}
		}
	}

	public class CEnhancedTimer : Timer
	{
		private b4p main;

		public string name;

		public CEnhancedTimer(b4p main)
		{
			this.main = main;
		}

		public void AddEvents()
		{
			if (main.htSubs.ContainsKey(name + "_tick"))
			{
				// The sub is checked once, here; Tick then runs it on every interval while the
				// timer is enabled.
				Tick += delegate(object sender, EventArgs e) { main.CEnhancedObject.RunSub(name + "_tick", name, null); };
			}
		}
	}
}
