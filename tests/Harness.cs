using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the program as Main does, on an STA thread of its own, in the test output folder (its b4pdir),
// and plays it: keys raised on its controls, message boxes answered, state read from the b4p instance on its UI thread.
public class Harness : IDisposable
{
	public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

	public static readonly string Server = Environment.GetEnvironmentVariable("RENRADEX_ROOT") ?? "/tmp/renradex";

	public static readonly StringWriter Printed = new StringWriter();

	public b4p Program;

	public CEnhancedForm Form;

	private Thread thread;

	static Harness()
	{
		Console.SetOut(TextWriter.Synchronized(Printed));
	}

	// Starts the program; each answer is a message box's caption and the button that answers it, in order.
	// Returns once the start is done (the program asks for the number of players) or a message box waits.
	public Harness(params object[] answers)
	{
		if (!File.Exists(Path.Combine(Dir, "crocadile")) && !answers.Contains("Reminder"))
		{
			File.WriteAllText(Path.Combine(Dir, "crocadile"), "");
		}
		thread = new Thread(() => new b4p(new string[0]));
		thread.SetApartmentState(ApartmentState.STA);
		thread.IsBackground = true;
		thread.Start();
		try
		{
			Form = Wait(() => Forms().OfType<CEnhancedForm>().FirstOrDefault(f => f.main.tdRunning == thread && f.name == "__io_form1" && f.Visible));
			Program = Form.main;
			for (int i = 0; i < answers.Length; i += 2)
			{
				Answer((string)answers[i], (DialogResult)answers[i + 1]);
			}
			Wait(() => Box(null) != null || Var("io_cls") == "number_of_players");
		}
		catch
		{
			Dispose();
			throw;
		}
	}

	public static Form[] Forms()
	{
		while (true)
		{
			try
			{
				return Application.OpenForms.Cast<Form>().ToArray();
			}
			catch (InvalidOperationException)
			{
			}
		}
	}

	// The message box of that caption (any, for null) that is up.
	public static Form Box(string caption)
	{
		return Forms().FirstOrDefault(f => !(f is CEnhancedForm) && (caption == null || f.Text == caption) && f.Visible);
	}

	public static T Wait<T>(Func<T> found, int seconds = 30)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (DateTime.Now < end)
		{
			T value = found();
			if (value != null && !value.Equals(false))
			{
				return value;
			}
			Thread.Sleep(50);
		}
		throw new TimeoutException("waited " + seconds + " s in vain ");
	}

	// Answers the message box of that caption, and returns its text.
	public string Answer(string caption, DialogResult result)
	{
		Form box = Wait(() => Box(caption));
		string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		box.BeginInvoke((Action)(() => box.DialogResult = result));
		Wait(() => !Forms().Contains(box));
		return text;
	}

	public bool Showing(string caption)
	{
		return Box(caption) != null;
	}

	// Runs on the program's UI thread, after what was posted before, and waits for the end.
	public void Run(Action action)
	{
		Form.Invoke(action);
	}

	public T Read<T>(Func<T> read)
	{
		T value = default(T);
		Run(() => value = read());
		return value;
	}

	// Runs on the program's UI thread, after what was posted before, and returns once it has begun: Mono may run
	// what another thread posts at once in another order.
	public void Post(Action action)
	{
		bool begun = false;
		Form.BeginInvoke((Action)(() =>
		{
			begun = true;
			action();
		}));
		Wait(() => begun);
	}

	public T Control<T>(string name)
	{
		return Read(() => (T)Program.htControls[name]);
	}

	public string Text(string name)
	{
		return Read(() => Control<Control>(name).Text);
	}

	public string Var(string name)
	{
		return Read(() => typeof(b4p).GetField("var__" + name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program) as string);
	}

	public string[] Teeth()
	{
		return Read(() => (string[])((string[])typeof(b4p).GetField("var__main_teeth", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program)).Clone());
	}

	public void SetVar(string name, object value)
	{
		Run(() => typeof(b4p).GetField("var__" + name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Program, value));
	}

	// A sub run from htSubs by name, as a caller reaches it; returns when the sub does.
	public void Sub(string name, params object[] args)
	{
		Run(() => ((Delegate)Program.htSubs[name]).DynamicInvoke(args));
	}

	// Types into a text box as the keyboard does: WM_CHAR, which raises KeyPress and puts in what isn't handled.
	public void Type(string keys, string box = "__io_first")
	{
		foreach (char key in keys)
		{
			Post(() => Message(Control<Control>(box), 0x0102, key));
		}
	}

	public void KeyDown(Keys key, string box = "__io_first")
	{
		Post(() => Message(Control<Control>(box), 0x0100, (int)key));
	}

	private static void Message(Control control, int msg, int wParam)
	{
		object[] args = { System.Windows.Forms.Message.Create(control.Handle, msg, (IntPtr)wParam, IntPtr.Zero) };
		typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, args);
	}

	// Clicks a menu item: one of the menu bar's library items, or one of the program's own.
	public void Click(string menuItem)
	{
		Post(() =>
		{
			object item = Program.htControls[menuItem];
			((MenuItem)(item is MainMenu.MenuItem ? ((MainMenu.MenuItem)item).ControlRef : item)).PerformClick();
		});
	}

	public bool Ended()
	{
		return Wait(() => !thread.IsAlive);
	}

	// Ends the program in whatever state the test leaves it: answers its message boxes, then closes its main form
	// once no sub is running, so that none is cut off halfway. What it leaves is finalized before the next program
	// starts: libgdiplus can crash when the finalizer deletes a font while another program draws text.
	public void Dispose()
	{
		Wait(() =>
		{
			try
			{
				Form box = Box(null);
				if (box != null)
				{
					box.BeginInvoke((Action)(() => box.DialogResult = DialogResult.Cancel));
				}
				else if (Program != null && thread.IsAlive)
				{
					Form.BeginInvoke((Action)(() =>
					{
						if (!Program.quitFlag && !Environment.StackTrace.Contains("Dbasic.b4p.__"))
						{
							Program.mainForm.Close();
						}
					}));
				}
			}
			catch (InvalidOperationException)
			{
			}
			return thread.Join(100);
		}, 60);
		Program = null;
		Form = null;
		GC.Collect();
		GC.WaitForPendingFinalizers();
	}
}
