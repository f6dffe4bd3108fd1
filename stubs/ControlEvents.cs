// Replacement for the ControlEvents library: raises a control's GotFocus and KeyDown as its own events.
using System;
using System.Windows.Forms;

namespace ControlEvents
{
	public class ControlEvents : IDisposable
	{
		private Control control;

		public event EventHandler GotFocus;

		public event EventHandler KeyDown;

		public int KeyCode;

		public ControlEvents(Control control)
		{
			this.control = control;
			control.GotFocus += OnGotFocus;
			control.KeyDown += OnKeyDown;
		}

		private void OnGotFocus(object sender, EventArgs e)
		{
			if (GotFocus != null) GotFocus(this, e);
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			KeyCode = (int)e.KeyCode;
			if (KeyDown != null) KeyDown(this, e);
		}

		public void Dispose()
		{
			control.GotFocus -= OnGotFocus;
			control.KeyDown -= OnKeyDown;
		}
	}
}
