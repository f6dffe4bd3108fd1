// Plain stand-ins for a handheld's hardware keys and scheduler: nothing presses these keys here,
// and a program asked to run later is only printed.
namespace System
{
	public class HardKeys : IDisposable
	{
		public event EventHandler HardKeyPressed;

		public int KeyPressed;

		public int KeyLeft = 37;

		public int KeyRight = 39;

		public HardKeys(Windows.Forms.Form form, bool arrows, bool numbers, bool soft)
		{
		}

		public void Dispose()
		{
			HardKeyPressed = null;
		}
	}

	public class Hardware
	{
		public static void RunAppAtTime(string path, long ticks)
		{
			Console.WriteLine("RunAppAtTime: " + path + " at " + new DateTime(ticks).ToString("yyyy-MM-dd HH:mm:ss"));
		}
	}
}
