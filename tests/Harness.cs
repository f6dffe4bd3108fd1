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
// and plays it: keys raised on its controls, message boxes answered, state read from the b4p instance.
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
		for (int i = 0; i < answers.Length; i += 2)
		{
			Answer((string)answers[i], (DialogResult)answers[i + 1]);
		}
		Form = Wait(() => Forms().OfType<CEnhancedForm>().LastOrDefault(f => f.name == "__io_form1" && f.Visible && f.main.quitFlag == false));
		Program = Form.main;
		Run(() => { });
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
		Form box = Wait(() => Forms().FirstOrDefault(f => !(f is CEnhancedForm) && f.Text == caption && f.Visible));
		string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		box.BeginInvoke((Action)(() => box.DialogResult = result));
		Wait(() => !Forms().Contains(box));
		return text;
	}

	public bool Showing(string caption)
	{
		Thread.Sleep(500);
		return Forms().Any(f => !(f is CEnhancedForm) && f.Text == caption && f.Visible);
	}

	// Runs on the program's UI thread and waits for the end, unless a message box is up.
	public void Run(Action action)
	{
		Form.Invoke(action);
	}

	public void Post(Action action)
	{
		Form.BeginInvoke(action);
	}

	public T Control<T>(string name)
	{
		return (T)Program.htControls[name];
	}

	public string Var(string name)
	{
		object value = null;
		Run(() => value = typeof(b4p).GetField("var__" + name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program));
		return value as string;
	}

	public string[] Teeth()
	{
		string[] teeth = null;
		Run(() => teeth = (string[])((string[])typeof(b4p).GetField("var__main_teeth", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Program)).Clone());
		return teeth;
	}

	public void SetVar(string name, object value)
	{
		Run(() => typeof(b4p).GetField("var__" + name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Program, value));
	}

	// A sub run from htSubs by name, as a caller reaches it.
	public void Sub(string name, params object[] args)
	{
		Post(() => ((Delegate)Program.htSubs[name]).DynamicInvoke(args));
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

	public void Click(string menuItem)
	{
		MenuItem item = (MenuItem)((MainMenu.MenuItem)Program.htControls[menuItem]).ControlRef;
		Post(() => item.PerformClick());
	}

	public bool Ended()
	{
		return thread.Join(TimeSpan.FromSeconds(20));
	}

	public void Dispose()
	{
		if (thread.IsAlive)
		{
			Post(() => Program.mainForm.Close());
			thread.Join(TimeSpan.FromSeconds(20));
		}
	}
}
