using System;

namespace Dbasic
{
	
	/// <summary>
	/// Every sub is a private method returning a string ("" when it has no value to give), so that
	/// all of them fit the del0 to del3 delegate types and can be called by name through htSubs.
	/// </summary>
	public class b4p
	{
		public const double fixX = 1;
		
		public const double fixY = 1;
		
		/// <summary>
		/// When set, the quit paths close this form and let its closing do the rest; when it is
		/// null they call CloseProgram themselves.
		/// </summary>
		public Dbasic.EnhancedControls.CEnhancedForm mainForm;
		
		/// <summary>
		/// The form handed to Application.Run at the end of the constructor; if nothing sets it
		/// during startup, the constructor returns without a message loop and the process ends.
		/// CloseProgram clears it.
		/// </summary>
		public Dbasic.EnhancedControls.CEnhancedForm shownForm;
		
		public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
		
		public System.Collections.CaseInsensitiveComparer caseNotCompare;
		
		public System.Collections.Comparer caseCompare;
		
		public CCompareNumbers numbersCompare;
		
		/// <summary>
		/// Set once shutdown begins, either by CloseProgram or by a No answer in ShowError; after
		/// that ShowError returns true at once without a dialog, so failures during teardown stay
		/// silent.
		/// </summary>
		public bool quitFlag;
		
		/// <summary>
		/// Created in the constructor before any sub runs; every Other.Sound call below depends on
		/// it being set.
		/// </summary>
		Other Other;

		/// <summary>
		/// Carries a method's temporary strings across the self-call made by the retry pattern. The
		/// re-entry reads them back by position, so the order written in each catch block must
		/// match the order read at the top of that method.
		/// </summary>
		private string[] localVars;
		
		/// <summary>
		/// Overwritten by __emailer_sendthemessage_click with the patterns it uses for the message
		/// header, so the constructor's values hold only until the first message is sent.
		/// </summary>
		public string dateFormat;
		
		public string timeFormat;

		/// <summary>
		/// Startup folder of the executable; every sound, settings, log and update file is read
		/// from or written to it.
		/// </summary>
		public string b4pdir;
		
		/// <summary>
		/// Compared with "true" throughout to choose between two input paths. The constructor sets
		/// it to "false", so unless it is changed, the branches that use SpeechLibDesktop, the
		/// key-code handler and the spoken echo are the ones that run.
		/// </summary>
		public static string cPPC;
		
		public System.Threading.Thread tdRunning;

		/// <summary>
		/// Receives the exception caught by the retry pattern just before a method calls itself
		/// again.
		/// </summary>
		public System.Exception lastError;

		public System.Drawing.Color transColor = System.Drawing.Color.Violet;

		public System.Drawing.SolidBrush foreBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Violet);

		public System.Collections.ArrayList alFormsDisplayOrder;

		/// <summary>
		/// Maps lower-case sub names such as __main_presses to their delegates. initialize fills
		/// it, and the input and timer code look up callbacks here by the name stored in
		/// var__io_cls, var__io_cls1 or var__io_lastsub.
		/// </summary>
		public System.Collections.Hashtable htSubs = new System.Collections.Hashtable();

		/// <summary>
		/// Name-keyed registry of controls and helper objects. Names looked up later, for example
		/// __io_first, __io_go or __io_spl, must be present before the sub that reads them runs;
		/// otherwise the member access on the missing entry throws.
		/// </summary>
		public CHtControls htControls = new CHtControls();

		public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();

		/// <summary>
		/// Key of the control that raised the current key event; __io_mykey reaches the text box
		/// through htControls[sender], so this must name a registered text box whenever keys
		/// arrive.
		/// </summary>
		public string sender = "";

		/// <summary>
		/// Open streams keyed by short names such as _io_c or _io_d. Each writer is added, used and
		/// removed within one sub, because Hashtable.Add throws if the key is still present from an
		/// earlier write.
		/// </summary>
		public System.Collections.Hashtable htStreams = new System.Collections.Hashtable();

		/// <summary>
		/// One generator shared by the sore-tooth choice, the program's snap count and pauses, and
		/// its tooth picks.
		/// </summary>
		private System.Random rnd = new System.Random();

		public int screenY = 268;

		public int screenX = 238;

		public string icon = "";

		/// <summary>
		/// Set to "true" by the Check for Updates menu so that __updater_check skips the
		/// announcement request; _globals starts it at "false".
		/// </summary>
		private string var__updater_onlycheck = "";

		/// <summary>
		/// Current version, compared with the first entry of the downloaded update list;
		/// __main_app_start sets it before the first __updater_check.
		/// </summary>
		private string var__updater_pversion = "";

		/// <summary>
		/// Program name shown in the update prompt and sent with error reports.
		/// </summary>
		private string var__updater_myappname = "";

		/// <summary>
		/// Name of the update list file, fetched from the FTP host into b4pdir and deleted after
		/// reading.
		/// </summary>
		private string var__updater_upd = "";

		/// <summary>
		/// Executable passed to RunAppAtTime after an install so the program comes back up.
		/// </summary>
		private string var__updater_myappexe = "";

		/// <summary>
		/// The message body, parked here while the sender is asked for a name, then written to
		/// m.txt.
		/// </summary>
		private string var__emailer_usertext = "";

		/// <summary>
		/// Close guard for the emailer form: __emailer_form1_close cancels any close while this is
		/// "true". Send and Cancel set it to "false" before closing so their closes go ahead, and
		/// the close handler then sets it back to "true".
		/// </summary>
		private string var__emailer_cm = "";

		/// <summary>
		/// The sender's name once given, also used as the remote file name for the upload. Empty
		/// means the name has not been asked for yet.
		/// </summary>
		private string var__emailer_textname = "";

		/// <summary>
		/// "true" while the emailer's lower box is acting as the name field.
		/// </summary>
		private string var__emailer_s = "";

		/// <summary>
		/// Becomes "true" when __io_wantspeech runs; until then Escape is ignored by __io_mykey.
		/// </summary>
		private string var__io_ws = "";

		/// <summary>
		/// Voice saved when the speech settings menu opens, put back on cancel.
		/// </summary>
		private string var__io_ov = "";

		/// <summary>
		/// Value of var__io_input saved when speech settings open and restored when they close, so
		/// a prompt that was open keeps accepting keys.
		/// </summary>
		private string var__io_ip = "";

		/// <summary>
		/// Name of the main sub called by __io_go_tick; when empty, the tick does nothing.
		/// </summary>
		private string var__io_cls1 = "";

		/// <summary>
		/// "true" after __io_donereading; it makes __io_mykey call the sub named in var__io_cls
		/// with no argument instead of passing it the key.
		/// </summary>
		private string var__io_dr = "";

		/// <summary>
		/// Speech rate saved when the settings menu opens, put back on cancel.
		/// </summary>
		private string var__io_os = "";

		/// <summary>
		/// Holds var__io_controlchars while __io_donereading forces it on; __io_nextsub copies it
		/// back.
		/// </summary>
		private string var__io_ls = "";

		/// <summary>
		/// When this and var__io_speech are both "true", the next single-character prompt swallows
		/// one key before it accepts an answer.
		/// </summary>
		private string var__io_spch = "";

		/// <summary>
		/// Name of the main sub that receives the next character or line.
		/// </summary>
		private string var__io_cls = "";

		/// <summary>
		/// Speech settings state: "0" closed, "1" main menu, "2" choosing a voice, "3" entering a
		/// rate. Any value above zero reroutes Enter, space and answers into __io_speechsettings.
		/// </summary>
		private string var__io_seing = "";

		private string var__io_punctuation = "";

		private string var__io_speech = "";

		/// <summary>
		/// Last text printed; it is repeated when focus returns, after Enter on an empty prompt,
		/// and when speech settings close.
		/// </summary>
		private string var__io_lastext = "";

		/// <summary>
		/// Input mode for __io_mykey: "0" waits for the first key of a line, "1" collects a line
		/// until Enter, "2" takes one character.
		/// </summary>
		private string var__io_k = "";

		/// <summary>
		/// Character-class filters used by __io_mykey; when one is not "true", keys of that class
		/// are swallowed. Anything that is not a letter, digit or punctuation counts as a control
		/// character, space included. Enter is never filtered.
		/// </summary>
		private string var__io_controlchars = "";

		private string var__io_numbers = "";

		private string var__io_letters = "";

		/// <summary>
		/// Main sub that __io_nextsub calls once a __io_donereading pause ends.
		/// </summary>
		private string var__io_lastsub = "";

		/// <summary>
		/// "true" while keystrokes are accepted; otherwise __io_mykey swallows every key.
		/// </summary>
		private string var__io_input = "";

		/// <summary>
		/// Index, 0 to 14, of the tooth under the pliars; moved by the key handlers and by the
		/// program's random pick.
		/// </summary>
		private string var__main_pliars = "";

		private string var__main_pacturn = "";

		/// <summary>
		/// Number of the player whose turn it is, counting from "1".
		/// </summary>
		private string var__main_turn = "";

		/// <summary>
		/// Number of the player the program plays itself, or "" when it plays nobody;
		/// CompareEqual(var__main_turn, var__main_pac) decides whose move it is.
		/// </summary>
		private string var__main_pac = "";

		/// <summary>
		/// Count of pulled teeth; reaching 14 ends the game with a win, because only the sore tooth
		/// is left.
		/// </summary>
		private string var__main_holes = "";

		private string var__main_players = "";

		private string var__main_action = "";
		
		private string[] var__main_args;
		
		private Dbasic.EnhancedControls.CEnhancedForm __emailer_form1;
		
		private Dbasic.EnhancedControls.CEnhancedTextBox __emailer_textbox2;
		
		private Dbasic.EnhancedControls.CEnhancedTextBox __emailer_textbox1;
		
		private Dbasic.EnhancedControls.CEnhancedMenu __emailer_cancelmessage;
		
		private Dbasic.EnhancedControls.CEnhancedMenu __emailer_sendthemessage;
		
		private Dbasic.EnhancedControls.CEnhancedForm __updater_features;
		
		private Dbasic.EnhancedControls.CEnhancedTextBox __updater_updates;
		
		private ControlEvents.ControlEvents __emailer_emailere;
		
		private Dbasic.EnhancedControls.CEnhancedMenu __updater_closefeatures;
		
		/// <summary>
		/// Shared by the announcement check and the error report; each use creates a fresh request
		/// and response pair.
		/// </summary>
		private HTTP.WebResponse __emailer_response;
		
		private HTTP.WebRequest __emailer_request;
		
		private Bitwise.Bitwise __emailer_bw;
		
		/// <summary>
		/// Channel that loops breathe.wav during each round.
		/// </summary>
		private hssNET.Channel1 __main_breathec;
		
		private System.HardKeys __main_hk;
		
		private hssNET.Sound __main_breathes;
		
		private WavFileGen.WavFileGen __main_wv;
		
		private hssNET.Speaker __main_speaker;
		
		private ControlEvents.ControlEvents __main_desktop;
		
		private System.Hardware __updater_hw;
		
		/// <summary>
		/// Recreated for every upload or download; the same field serves both the emailer and the
		/// updater.
		/// </summary>
		private FTP.FTP __updater_files;
		
		private ControlEvents.ControlEvents __updater_featurese;
		
		private dzZipLib.dzZipLib __updater_dzip;
		
		private MainMenu.MenuItem __io_checkforupdates;
		
		private MainMenu.MainMenu __io_mm;
		
		private MainMenu.MenuItem __io_mi2;
		
		private MainMenu.MenuItem __io_sendmessage;
		
		private MainMenu.MenuItem __io_closeprogram;
		
		private MainMenu.MenuItem __io_checkforannouncements;
		
		private ControlEvents.ControlEvents __io_thisform;
		
		/// <summary>
		/// Entries of the downloaded update list: [0] version, [1] remote file, [2] local path
		/// under b4pdir, [3] change notes. Split breaks at each \r and each \n separately, so these
		/// positions match lines only when lines are separated by a single character; a \r\n pair
		/// adds an empty entry between them.
		/// </summary>
		private string[] var__updater_temp;
		
		/// <summary>
		/// Fifteen tooth states: "1" intact, "2" the sore tooth that ends the game, "0" already
		/// pulled.
		/// </summary>
		private string[] var__main_teeth;
		
		/// <summary>
		/// All number and case conversions use en-US, so "2.5" parses as two and a half whatever
		/// the system culture is.
		/// </summary>
		public static System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US", false);
		
		public static double scaleX = 1d;
		
		public static double scaleY = 1d;
		
		public static bool autoScale = false;
		
		/// <summary>
		/// Each err__ field is 0 normally. A method sets it to its checkpoint number (intDlTemp)
		/// before calling itself again, and the re-entry resets it to 0 after picking the recovery
		/// branch.
		/// </summary>
		private int err__io_mykey;

		private int err__io_thisform_gotfocus;

		private int err__emailer_sendthemessage_click;

		private int err__io_speechsettings;

		private int err__io_printandtime;

		private int err__updater_anyannouncements;

		private int err__io_wantspeech;

		private int err__io_printwithnotime;

		private int err__updater_getdown;

		private int err__emailer_softwaremessage;

		private int err__updater_check;

		/// <summary>
		/// Windows Forms needs a single-threaded apartment. The whole program, message loop
		/// included, runs inside the b4p constructor, so the new instance is never stored.
		/// </summary>
		[System.STAThread()]
		private static void Main(string[] args)
		{
			new b4p(args);
		}
		
		/// <summary>
		/// Attaches a handler sub to an event of a named control. Controls implementing
		/// IEnhancedControl register the handler themselves; anything else goes through
		/// CEnhancedObject together with the control and its name.
		/// </summary>
		private void AddRuntimeEvent(string name, string eventName, string subName)
		{
			if (htControls[name] is IEnhancedControl)
			{
				((IEnhancedControl)(htControls[name])).AddRunTimeEvent(eventName, subName);
				return;
			}
			CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
		}
		
		/// <summary>
		/// String equality that treats "" and "0" as equal in either order, so an unset number
		/// matches zero. Other values compare as exact strings, so "1" and "1.0" differ.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide)
		{
			if ((lSide == "" && rSide == "0") || (lSide == "0" && rSide == ""))
			{
				return true;
			}
			return lSide == rSide;
		}

		/// <summary>
		/// One-sided form of CompareEqual: only an empty left side matches a "0" right side. For
		/// example, LCompareEqual(var__io_k, "0") is true when var__io_k is empty.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide)
		{
			if (lSide == "" && rSide == "0") return true;
			return lSide == rSide;
		}

		/// <summary>
		/// Mirror of LCompareEqual: a "0" left side matches an empty right side.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide)
		{
			if (lSide == "0" && rSide == "") return true;
			return lSide == rSide;
		}

		/// <summary>
		/// Reports a failure in the named sub and lets the user decide what happens. Returns true
		/// when the program is quitting, either already or because the user chose No, and false
		/// when it carries on.
		/// </summary>
		public bool ShowError(System.Exception ex, string subName)
		{
			// Resets any wait cursor left by the failed sub.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			if (quitFlag)
			{
				return true;
			}
			// Timers are paused while the dialog is open, so a tick cannot raise a second error
			// box on top of this one; only the timers that were running are remembered and
			// restarted.
			System.Collections.ArrayList stoppedTimers = new System.Collections.ArrayList();
			foreach (System.Collections.DictionaryEntry entry in htControls)
			{
				object control = entry.Value;
				if (control is System.Windows.Forms.Timer && ((System.Windows.Forms.Timer)control).Enabled)
				{
					((System.Windows.Forms.Timer)control).Enabled = false;
					stoppedTimers.Add(control);
				}
			}
			string message = "An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?";
			if (System.Windows.Forms.MessageBox.Show(message, "Basic4ppc", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
			{
				// Choosing No starts shutdown; closing the main form, when there is one, leads on
				// to the rest of the cleanup.
				quitFlag = true;
				if (mainForm != null)
				{
					mainForm.Close();
				}
				return true;
			}
			// Continue: restart exactly the timers paused above.
			foreach (System.Windows.Forms.Timer timer in stoppedTimers)
			{
				timer.Enabled = true;
			}
			return false;
		}

		/// <summary>
		/// Tears everything down: closes streams and secondary forms, stops timers, disposes
		/// disposable objects, then ends the message loop on this thread.
		/// </summary>
		public void CloseProgram()
		{
			// Set first, so any error raised while disposing reaches ShowError as a silent no-op.
			quitFlag = true;
			shownForm = null;
			if (CEnhancedObject.htShemotAzamim != null)
			{
				CEnhancedObject.htShemotAzamim.Clear();
			}
			// Every stream still in htStreams is closed before the table is cleared.
			foreach (System.Collections.DictionaryEntry entry in htStreams)
			{
				((Dbasic.IStream)(entry.Value)).Close();
			}
			htStreams.Clear();
			foreach (System.Collections.DictionaryEntry entry in htControls)
			{
				object control = entry.Value;
				// Forms other than mainForm are closed, and timers are stopped before disposal.
				if (control is Dbasic.EnhancedControls.CEnhancedForm && control != mainForm)
				{
					((Dbasic.EnhancedControls.CEnhancedForm)control).Close();
				}
				else if (control is System.Windows.Forms.Timer)
				{
					((System.Windows.Forms.Timer)control).Enabled = false;
				}
				// Disposal failures are ignored, so one bad object cannot stop the cleanup of the
				// rest.
				try
				{
					if (control != null && control is System.IDisposable)
					{
						((System.IDisposable)control).Dispose();
					}
				}
				catch
				{
				}
			}
			htControls.Clear();
			System.GC.Collect();
			// ExitThread ends the message loop started by Application.Run in the constructor.
			System.Windows.Forms.Application.ExitThread();
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		
		/// <summary>
		/// Builds and starts the program, and the order matters. initialize must register the subs
		/// and create the emailer and updater controls that _globals then configures, and _globals
		/// must create the io form and controls that __main_app_start uses.
		/// </summary>
		public b4p(string[] args)
		{
			try
			{
				CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
				Other = new Other(this);
				dateFormat = @"MM/dd/yyyy";
				timeFormat = "HH:mm";
				// Remembers the thread that runs the constructor and therefore the message loop.
				tdRunning = System.Threading.Thread.CurrentThread;
				b4pdir = System.Windows.Forms.Application.StartupPath;
				cPPC = "false";
				alFormsDisplayOrder = new System.Collections.ArrayList();
				var__main_args = args;
				initialize();
				_globals();
				__main_app_start();
				if (shownForm != null)
				{
					System.Windows.Forms.Application.Run(shownForm);
				}
			}
			catch (System.Exception ex)
			{
				// Any failure while building or running the program ends here with a single error
				// box; there is no retry.
				System.Windows.Forms.MessageBox.Show("Error loading program." + "\n" + ex.Message, "Basic4ppc", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Sets every module's global variables and creates the run-time objects of the updater,
		/// emailer and io modules.
		/// </summary>
		private string _globals()
		{
			var__updater_onlycheck = "false";
			var__updater_temp = new string[] {};
			// The re-creation pattern used for every helper object: drop the old object's entry
			// from CEnhancedObject.htShemotAzamim, create the new one, store it in htControls
			// under its name, record the reverse name in htShemotAzamim, then wire its events.
			if (htControls["__updater_featurese"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_featurese"]);
			}
			// Wraps the updater's features form so that its GotFocus is routed through
			// CEnhancedObject.MetapelEruim.
			__updater_featurese = new ControlEvents.ControlEvents((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("updater","features"));
			htControls["__updater_featurese"] = __updater_featurese;
			CEnhancedObject.htShemotAzamim[__updater_featurese] = "__updater_featurese";
			__updater_featurese.GotFocus += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			var__emailer_textname = "";
			// Uses the emailer text boxes created in initialize, which is why initialize has to
			// run first.
			__emailer_textbox2.Text = "";
			var__emailer_usertext = "";
			var__emailer_s = "false";
			var__emailer_cm = "true";
			// Stacks the two emailer boxes: instructions at top 40, the message below at 135, each
			// 90 high and 300 wide.
			__emailer_textbox1.Height = 90;
			__emailer_textbox2.Height = 90;
			__emailer_textbox1.Left = 40;
			__emailer_textbox2.Left = 40;
			__emailer_textbox1.Top = 40;
			__emailer_textbox2.Top = 135;
			__emailer_textbox1.Width = 300;
			__emailer_textbox2.Width = 300;
			__emailer_textbox1.multiline = true;
			__emailer_textbox2.multiline = true;
			__emailer_textbox1.Text = "Type in a message that you want RenraDex to see then activate the SEND option with the right soft-key or from the MenuBar on your unit. Don't forget to include an email address or phone number where we can reach you if you are asking us a question. The message can be as long as you like. To cancel, press the Left Soft-key, or select it from the MenuBar from your unit and activate it. To get back to this message, press TAB or Control+TAB.";
			if (htControls["__emailer_bw"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_bw"]);
			}
			__emailer_bw = new Bitwise.Bitwise();
			htControls["__emailer_bw"] = __emailer_bw;
			CEnhancedObject.htShemotAzamim[__emailer_bw] = "__emailer_bw";
			if (htControls["__emailer_emailere"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_emailere"]);
			}
			__emailer_emailere = new ControlEvents.ControlEvents((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("emailer","form1"));
			htControls["__emailer_emailere"] = __emailer_emailere;
			CEnhancedObject.htShemotAzamim[__emailer_emailere] = "__emailer_emailere";
			__emailer_emailere.GotFocus += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			// Initial io state: speech settings closed, no prompt open, mode "0".
			var__io_seing = "0";
			var__io_ip = "false";
			var__io_ws = "false";
			var__io_ov = "0";
			var__io_os = "0";
			var__io_dr = "false";
			var__io_lastsub = "";
			var__io_ls = "false";
			var__io_input = "false";
			var__io_cls = "";
			var__io_cls1 = "";
			var__io_k = "0";
			// The io timer, looked up later as __io_go; the printing subs set its interval and
			// callback, and its tick runs __io_go_tick.
			Dbasic.EnhancedControls.CEnhancedTimer CEnhancedTimer1 = new Dbasic.EnhancedControls.CEnhancedTimer(this);
			CEnhancedTimer1.name = "_" + Dbasic.Other.FixRuntimeControlName("go","io").ToLower(cul);
			CEnhancedTimer1.Enabled = false;
			htControls.Remove(CEnhancedTimer1.name);
			htControls.Add(CEnhancedTimer1.name, CEnhancedTimer1);
			CEnhancedTimer1.AddEvents();
			var__io_numbers = "true";
			var__io_punctuation = "true";
			var__io_controlchars = "true";
			var__io_letters = "true";
			var__io_speech = "true";
			var__io_spch = "true";
			var__io_lastext = "";
			// The io form. Its key must come out as __io_form1, because the controls below are
			// added to htControls["_" + "_io_form1"] and later code reads __io_form1.
			Dbasic.EnhancedControls.CEnhancedForm CEnhancedForm1 = new Dbasic.EnhancedControls.CEnhancedForm(this);
			CEnhancedForm1.name = "_" + Dbasic.Other.FixRuntimeControlName("Form1","io").ToLower(cul);
			CEnhancedForm1.Text = "Module";
			CEnhancedForm1.BackColor = System.Drawing.Color.FromArgb(-1);
			htControls.Remove(CEnhancedForm1.name);
			htControls.Add(CEnhancedForm1.name, CEnhancedForm1);
			CEnhancedForm1.AddEvents();
			string strControlName = "_io_form1".ToLower(cul);
			// Two text boxes placed on the same spot. On the cPPC path the print subs alternate
			// between them so new text appears in a freshly focused box; both start hidden and
			// disabled.
			Dbasic.EnhancedControls.CEnhancedTextBox CEnhancedTextBox1 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			CEnhancedTextBox1.name = "_" + Dbasic.Other.FixRuntimeControlName("first","io").ToLower(cul);
			CEnhancedTextBox1.Left = 40;
			CEnhancedTextBox1.Top = 40;
			CEnhancedTextBox1.Width = 300;
			CEnhancedTextBox1.Height = 100;
			CEnhancedTextBox1.Text = "";
			CEnhancedTextBox1.BackColor = System.Drawing.Color.FromArgb(255,255,255);
			CEnhancedTextBox1.ForeColor = System.Drawing.Color.FromArgb(0,0,0);
			((System.Windows.Forms.Control)(htControls["_" + strControlName])).Controls.Add(CEnhancedTextBox1);
			htControls.Remove(CEnhancedTextBox1.name);
			htControls.Add(CEnhancedTextBox1.name, CEnhancedTextBox1);
			CEnhancedTextBox1.AddEvents();
			string strControlName2 = "_io_form1".ToLower(cul);
			Dbasic.EnhancedControls.CEnhancedTextBox CEnhancedTextBox2 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			CEnhancedTextBox2.name = "_" + Dbasic.Other.FixRuntimeControlName("second","io").ToLower(cul);
			CEnhancedTextBox2.Left = 40;
			CEnhancedTextBox2.Top = 40;
			CEnhancedTextBox2.Width = 300;
			CEnhancedTextBox2.Height = 100;
			CEnhancedTextBox2.Text = "";
			CEnhancedTextBox2.BackColor = System.Drawing.Color.FromArgb(255,255,255);
			CEnhancedTextBox2.ForeColor = System.Drawing.Color.FromArgb(0,0,0);
			((System.Windows.Forms.Control)(htControls["_" + strControlName2])).Controls.Add(CEnhancedTextBox2);
			htControls.Remove(CEnhancedTextBox2.name);
			htControls.Add(CEnhancedTextBox2.name, CEnhancedTextBox2);
			CEnhancedTextBox2.AddEvents();
			((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).multiline = true;
			((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).multiline = true;
			((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Visible = false;
			((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Visible = false;
			string strControlName3 = "_io_form1".ToLower(cul);
			// Status labels for __io_displaystatus, also stacked on one spot and hidden until
			// used.
			Dbasic.EnhancedControls.CEnhancedLabel CEnhancedLabel1 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			CEnhancedLabel1.name = "_" + Dbasic.Other.FixRuntimeControlName("label1","io").ToLower(cul);
			CEnhancedLabel1.Left = 40;
			CEnhancedLabel1.Top = 105;
			CEnhancedLabel1.Width = 300;
			CEnhancedLabel1.Height = 100;
			CEnhancedLabel1.Text = "";
			CEnhancedLabel1.BackColor = System.Drawing.Color.FromArgb(-2830136);
			CEnhancedLabel1.ForeColor = System.Drawing.Color.FromArgb(0,0,0);
			((System.Windows.Forms.Control)(htControls["_" + strControlName3])).Controls.Add(CEnhancedLabel1);
			htControls.Remove(CEnhancedLabel1.name);
			htControls.Add(CEnhancedLabel1.name, CEnhancedLabel1);
			string strControlName4 = "_io_form1".ToLower(cul);
			Dbasic.EnhancedControls.CEnhancedLabel CEnhancedLabel2 = new Dbasic.EnhancedControls.CEnhancedLabel(this);
			CEnhancedLabel2.name = "_" + Dbasic.Other.FixRuntimeControlName("label2","io").ToLower(cul);
			CEnhancedLabel2.Left = 40;
			CEnhancedLabel2.Top = 105;
			CEnhancedLabel2.Width = 300;
			CEnhancedLabel2.Height = 100;
			CEnhancedLabel2.Text = "";
			CEnhancedLabel2.BackColor = System.Drawing.Color.FromArgb(-2830136);
			CEnhancedLabel2.ForeColor = System.Drawing.Color.FromArgb(0,0,0);
			((System.Windows.Forms.Control)(htControls["_" + strControlName4])).Controls.Add(CEnhancedLabel2);
			htControls.Remove(CEnhancedLabel2.name);
			htControls.Add(CEnhancedLabel2.name, CEnhancedLabel2);
			((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Visible = false;
			((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Visible = false;
			((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled = false;
			((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Enabled = false;
			((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Enabled = false;
			((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Enabled = false;
			// Both text boxes send keypresses to __io_mykey, which reaches the box that fired
			// through htControls[sender].
			AddRuntimeEvent("_" + Dbasic.Other.FixRuntimeControlName("first","io"), "keypress", "_" + Dbasic.Other.FixRuntimeControlName("mykey","io"));
			AddRuntimeEvent("_" + Dbasic.Other.FixRuntimeControlName("second","io"), "keypress", "_" + Dbasic.Other.FixRuntimeControlName("mykey","io"));
			if (htControls["__io_thisform"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_thisform"]);
			}
			__io_thisform = new ControlEvents.ControlEvents((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("io","form1"));
			htControls["__io_thisform"] = __io_thisform;
			CEnhancedObject.htShemotAzamim[__io_thisform] = "__io_thisform";
			__io_thisform.GotFocus += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			if (htControls["__io_mm"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_mm"]);
			}
			// Main menu: Close at the top level, plus an Options submenu holding the message,
			// update and announcement items, each Click routed through MetapelEruim.
			__io_mm = new MainMenu.MainMenu(20);
			htControls["__io_mm"] = __io_mm;
			CEnhancedObject.htShemotAzamim[__io_mm] = "__io_mm";
			__io_mm.NewMainMenu();
			if (htControls["__io_closeprogram"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_closeprogram"]);
			}
			__io_closeprogram = new MainMenu.MenuItem();
			htControls["__io_closeprogram"] = __io_closeprogram;
			CEnhancedObject.htShemotAzamim[__io_closeprogram] = "__io_closeprogram";
			__io_closeprogram.Click += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			__io_closeprogram.NewMenuItem("Close",true,false,false,true);
			__io_mm.AddMenuItem(__io_closeprogram.ControlRef);
			if (htControls["__io_mi2"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_mi2"]);
			}
			__io_mi2 = new MainMenu.MenuItem();
			htControls["__io_mi2"] = __io_mi2;
			CEnhancedObject.htShemotAzamim[__io_mi2] = "__io_mi2";
			__io_mi2.NewMenuItem("Options",true,false,false,false);
			if (htControls["__io_sendmessage"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_sendmessage"]);
			}
			__io_sendmessage = new MainMenu.MenuItem();
			htControls["__io_sendmessage"] = __io_sendmessage;
			CEnhancedObject.htShemotAzamim[__io_sendmessage] = "__io_sendmessage";
			__io_sendmessage.Click += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			__io_sendmessage.NewMenuItem("Send Message to RenraDex",true,false,false,true);
			__io_mi2.AddMenuItem(__io_sendmessage.ControlRef);
			if (htControls["__io_checkforupdates"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_checkforupdates"]);
			}
			__io_checkforupdates = new MainMenu.MenuItem();
			htControls["__io_checkforupdates"] = __io_checkforupdates;
			CEnhancedObject.htShemotAzamim[__io_checkforupdates] = "__io_checkforupdates";
			__io_checkforupdates.Click += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			__io_checkforupdates.NewMenuItem("Check for Updates",true,false,false,true);
			__io_mi2.AddMenuItem(__io_checkforupdates.ControlRef);
			if (htControls["__io_checkforannouncements"] != null)
			{
				CEnhancedObject.htShemotAzamim.Remove(htControls["__io_checkforannouncements"]);
			}
			__io_checkforannouncements = new MainMenu.MenuItem();
			htControls["__io_checkforannouncements"] = __io_checkforannouncements;
			CEnhancedObject.htShemotAzamim[__io_checkforannouncements] = "__io_checkforannouncements";
			__io_checkforannouncements.Click += new System.EventHandler(this.CEnhancedObject.MetapelEruim);
			__io_checkforannouncements.NewMenuItem("Check for Announcements",true,false,false,true);
			__io_mi2.AddMenuItem(__io_checkforannouncements.ControlRef);
			__io_mm.AddMenuItem(__io_mi2.ControlRef);
			// The finished menu is attached to the io form.
			__io_mm.AddMainMenu((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("io","Form1"));
			// Starts each run with a fresh transcript, since the print subs append every displayed
			// line to displayed.txt; File.Delete does nothing when the file is absent.
			System.IO.File.Delete(System.IO.Path.Combine(b4pdir, b4pdir + @"\displayed.txt"));
			var__main_players = "0";
			var__main_action = "";
			var__main_pac = "";
			var__main_pacturn = "0";
			var__main_turn = "1";
			// Fifteen tooth slots, indices 0 to 14; __main_app_start fills them.
			var__main_teeth = new string[15];
			var__main_pliars = "0";
			var__main_holes = "0";
			return "";
		}
		
		/// <summary>
		/// Resumes the game after a __io_donereading pause: restores the control-character filter,
		/// clears the pause flag, and calls main.&lt;var__io_lastsub&gt; with no arguments through
		/// htSubs. A name with no registered entry gives a null delegate, whose call throws and is
		/// reported by ShowError.
		/// </summary>
		private string __io_nextsub()
		{
			try
			{
				var__io_dr = "false";
				var__io_controlchars = var__io_ls;
				((del0)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_lastsub,"io").ToLower(cul)])();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__io_nextsub");
				return "";
			}
		}
		
		/// <summary>
		/// Reached through the single key pressed after the directions. Creates the hardware-key
		/// watcher on the io form and the key-event wrapper on the first text box, then starts the
		/// game.
		/// </summary>
		private string __main_prestart(string var__main_p)
		{
			try
			{
				if (htControls["__main_hk"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hk"]);
				}
				htControls["__main_hk"] = new System.HardKeys((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","io.form1"),true,false,true);
				CEnhancedObject.htShemotAzamim[htControls["__main_hk"]] = "__main_hk";
				CEnhancedObject.AddEventsForUnknownControls(htControls["__main_hk"], "__main_hk");
				htControls["__main_desktop"] = new ControlEvents.ControlEvents((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","io.first"));
				CEnhancedObject.htShemotAzamim[htControls["__main_desktop"]] = "__main_desktop";
				CEnhancedObject.AddEventsForUnknownControls(htControls["__main_desktop"], "__main_desktop");
				__main_game_start();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_prestart");
				return "";
			}
		}
		
		/// <summary>
		/// Asks for a whole line. Stops the io timer so a pending continuation cannot fire, opens
		/// input and names the main sub that will receive the line. It leaves var__io_k alone;
		/// __io_mykey turns the first key into line mode.
		/// </summary>
		private string __io_inputline(string var__io_c)
		{
			try
			{
				((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Enabled = false;
				var__io_input = "true";
				var__io_cls = var__io_c;
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__io_inputline");
				return "";
			}
		}
		
		/// <summary>
		/// Starts play with player 1: announces the turn, then begins the first round.
		/// </summary>
		private string __main_game_start()
		{
			try
			{
				var__main_turn = "1";
				Other.Sound(System.IO.Path.Combine(b4pdir, "player1turn.wav"));
				__main_game_begin();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_game_start");
				return "";
			}
		}
		
		/// <summary>
		/// Handles each keypress from the io text boxes. It decides whether the key is swallowed
		/// (handled set true) or let through, and when a prompt is complete it calls the main sub
		/// named in var__io_cls. The checks run in this order: Escape and speech settings, the
		/// input gate, Backspace, the character-class filters, then the var__io_k modes.
		/// </summary>
		private string __io_mykey(string var__io_key)
		{
			int intDlTemp =0;
			try
			{
				// Re-entry after an exception: the flag is reset and the key is dropped. The
				// checkpoint is set on the first line of the normal path, so any failure while
				// handling a key ends this way, without a dialog.
				if (err__io_mykey > 0)
				{
					if (err__io_mykey == 1)
					{
						err__io_mykey = 0;
					}
				}
				else
				{
					intDlTemp =1;
					if (!(cPPC.ToLower(cul) == "true"))
					{
						// Escape (27) opens speech settings, but only after __io_wantspeech has
						// set var__io_ws; while the settings are already open it is swallowed.
						if (var__io_key[0] == 27)
						{
							if (!(var__io_ws.ToLower(cul) == "true"))
							{
								return "";
							}
							// Saves whether a prompt was open, so closing the settings can restore
							// it.
							var__io_ip = var__io_input;
							if ((var__io_seing == "" ? 0 : Convert.ToDouble(var__io_seing, cul)) > 0)
							{
								((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).handled = true;
								return "";
							}
							var__io_input = "true";
							__io_speechsettings("");
							return "";
						}
					}
					// No prompt open: every key is swallowed.
					if (!(var__io_input.ToLower(cul) == "true"))
					{
						((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
						return "";
					}
					// Backspace (8) while collecting a line goes straight to the box, before the
					// filters could swallow it as a control character.
					if (var__io_key[0] == 8 && LCompareEqual(var__io_k, "1"))
					{
						return "";
					}
					// Enter (13) skips all filters, so a prompt can always be completed.
					if (var__io_key[0] != 13)
					{
						if (!(var__io_numbers.ToLower(cul) == "true"))
						{
							if (char.IsDigit(var__io_key[0]))
							{
								// Digits are swallowed when var__io_numbers is off. The exception
								// is the non-cPPC path while the settings menu is open
								// (var__io_seing above zero), since menu choices are numbers.
								if (!(!(cPPC.ToLower(cul) == "true") && ((var__io_seing == "" ? 0 : Convert.ToDouble(var__io_seing, cul)) > 0)))
								{
									((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
									return "";
								}
							}
						}
						if (!(var__io_punctuation.ToLower(cul) == "true"))
						{
							if (char.IsPunctuation(var__io_key[0]))
							{
								((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
								return "";
							}
						}
						if (!(var__io_letters.ToLower(cul) == "true"))
						{
							if (char.IsLetter(var__io_key[0]))
							{
								((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
								return "";
							}
						}
						// Anything that is not a letter, digit or punctuation counts as a control
						// character here, including space.
						if (!(var__io_controlchars.ToLower(cul) == "true"))
						{
							if (!(char.IsLetter(var__io_key[0])
								|| char.IsDigit(var__io_key[0])
								|| char.IsPunctuation(var__io_key[0])))
							{
								((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
								return "";
							}
						}
					}
					// Mode "0", waiting for the first key of a line. Enter or space on an empty
					// prompt does not start input; it cancels open speech settings, or otherwise
					// repeats the last text. Any other key switches to mode "1", clears the box
					// and is let through as the first character.
					if (LCompareEqual(var__io_k, "0"))
					{
						if (var__io_key[0] == 13 || LCompareEqual(var__io_key, " "))
						{
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
							if (!(cPPC.ToLower(cul) == "true"))
							{
								if ((var__io_seing == "" ? 0 : Convert.ToDouble(var__io_seing, cul)) > 0)
								{
									__io_speechsettings("cancel");
								}
							}
							// With settings closed, the last printed text is handed to SaySync
							// again.
							if (!(cPPC.ToLower(cul) == "true")
								&& LCompareEqual(var__io_seing, "0"))
							{
								((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync(var__io_lastext);
							}
							return "";
						}
						var__io_k = "1";
						((IText)(htControls[sender])).Text = "";
						return "";
					}
					// Mode "1": keys build up in the box until Enter, which closes the prompt,
					// logs the line and hands the box text to main.<var__io_cls>. With speech
					// settings open, the line goes to __io_speechsettings instead, for example a
					// typed rate of 15.
					if (LCompareEqual(var__io_k, "1"))
					{
						if (var__io_key[0] == 13)
						{
							var__io_input = "false";
							var__io_k = "0";
							if (!(cPPC.ToLower(cul) == "true"))
							{
								if ((var__io_seing == "" ? 0 : Convert.ToDouble(var__io_seing, cul)) > 0)
								{
									__io_speechsettings(((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Text);
									return "";
								}
							}
							// The transcript line is appended, then the writer is closed and
							// removed before the callback, because Hashtable.Add on _io_c would
							// throw next time if the key were still there.
							htStreams.Add("_io_c", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + @"\displayed.txt"), true, System.Text.Encoding.ASCII));
							((System.IO.StreamWriter)(htStreams["_io_c"])).WriteLine(((IText)(htControls[sender])).Text);
							if (htStreams.Contains("_io_c"))
							{
								((Dbasic.IStream)(htStreams["_io_c"])).Close();
								htStreams.Remove("_io_c");
								System.GC.Collect();
							}
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
							((del1)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_cls,"io").ToLower(cul)])(((IText)(htControls[sender])).Text);
							return "";
						}
						return "";
					}
					// Mode "2", one character. With both speech flags on, the first key is
					// swallowed and var__io_spch is turned off, so a second key is needed to
					// answer.
					if (LCompareEqual(var__io_k, "2"))
					{
						if (var__io_speech.ToLower(cul) == "true" && var__io_spch.ToLower(cul) == "true")
						{
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
							var__io_spch = "false";
							return "";
						}
						var__io_k = "0";
						var__io_input = "false";
						((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls[sender])).handled = true;
						// Re-arms the swallow-one-key behaviour for the next single-character
						// prompt.
						if (var__io_speech.ToLower(cul) == "true")
						{
							var__io_spch = "true";
						}
						// After __io_donereading, the key only resumes: the sub named in
						// var__io_cls (set to NextSub there) runs with no argument, looked up
						// without the main. prefix.
						if (var__io_dr.ToLower(cul) == "true")
						{
							((del0)htSubs["_" + Dbasic.Other.FixRuntimeControlName(var__io_cls,"io").ToLower(cul)])();
							return "";
						}
						if (!(cPPC.ToLower(cul) == "true"))
						{
							if ((var__io_seing == "" ? 0 : Convert.ToDouble(var__io_seing, cul)) > 0)
							{
								__io_speechsettings(var__io_key);
								return "";
							}
						}
						// Logs the key with its numeric code, for example a space as " = 32", then
						// passes the key to main.<var__io_cls>.
						htStreams.Add("_io_c", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + @"\displayed.txt"), true, System.Text.Encoding.ASCII));
						((System.IO.StreamWriter)(htStreams["_io_c"])).WriteLine(var__io_key + " = " + ((int)var__io_key[0]).ToString(cul));
						if (htStreams.Contains("_io_c"))
						{
							((Dbasic.IStream)(htStreams["_io_c"])).Close();
							htStreams.Remove("_io_c");
							System.GC.Collect();
						}
						((del1)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_cls,"io").ToLower(cul)])(var__io_key);
						return "";
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				// Failure after the checkpoint: remember it, mark err__io_mykey and call again
				// with the same key; the re-entry takes the reset branch above.
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__io_mykey = intDlTemp;
					localVars = new string[] {};
					return __io_mykey(var__io_key);
				}
				else
				{
					ShowError(ex, "__io_mykey");
					return "";
				}
			}
		}
		
		/// <summary>
		/// Pauses until any key is pressed, then continues with main.&lt;var__io_c&gt;. It opens a
		/// single-character prompt whose callback is io's NextSub, turns off control-character
		/// filtering so any key counts, and turns off the swallowed first key. __io_nextsub later
		/// restores the filter from var__io_ls.
		/// </summary>
		private string __io_donereading(string var__io_c)
		{
			try
			{
				var__io_ls = var__io_controlchars;
				var__io_controlchars = "true";
				var__io_spch = "false";
				__io_inputcharacter("NextSub");
				var__io_lastsub = var__io_c;
				var__io_dr = "true";
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_donereading");
				return "";
			}
		}
		
		/// <summary>
		/// Program entry sub. Shows the io form, prints the title, fills in the updater settings
		/// and checks for updates, prepares the sound objects, deals fifteen teeth with one random
		/// sore tooth, then asks how many players there are.
		/// </summary>
		private string __main_app_start()
		{
			string soreTooth = "";
			string tooth = "";
			double lastTooth, toothNumber;
			try
			{
				// Shows the io form with its title; the second argument names the marker file
				// whose absence triggers the first-run reminder.
				__io_show("Crocadile Dentist", "crocadile");
				// Turning speech off means the single-character prompts do not swallow a first
				// key.
				var__io_speech = "false";
				__io_printwithnotime("crocadile Dentist");
				var__updater_upd = "croc.txt";
				var__updater_pversion = "1.0";
				var__updater_myappexe = "crock.exe";
				var__updater_myappname = "CrocadileDentist";
				// Runs before any game state is dealt, so an update prompt or restart happens
				// before play.
				__updater_check();
				if (htControls["__main_wv"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_wv"]);
				}
				__main_wv = new WavFileGen.WavFileGen();
				htControls["__main_wv"] = __main_wv;
				CEnhancedObject.htShemotAzamim[__main_wv] = "__main_wv";
				if (htControls["__main_speaker"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_speaker"]);
				}
				__main_speaker = new hssNET.Speaker();
				htControls["__main_speaker"] = __main_speaker;
				CEnhancedObject.htShemotAzamim[__main_speaker] = "__main_speaker";
				// The speaker must be open before __main_game_begin plays the breathing loop on
				// it.
				__main_speaker.open(44100, 8, true, 0, 16);
				if (htControls["__main_breathes"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_breathes"]);
				}
				__main_breathes = new hssNET.Sound();
				htControls["__main_breathes"] = __main_breathes;
				CEnhancedObject.htShemotAzamim[__main_breathes] = "__main_breathes";
				if (htControls["__main_breathec"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__main_breathec"]);
				}
				__main_breathec = new hssNET.Channel1();
				htControls["__main_breathec"] = __main_breathec;
				CEnhancedObject.htShemotAzamim[__main_breathec] = "__main_breathec";
				__main_breathes.load(b4pdir + @"\breathe.wav");
				var__main_turn = "1";
				tooth = "0";
				lastTooth = 14;
				toothNumber = Convert.ToDouble(tooth, cul);
				// Marks teeth 0 to 14 intact; tooth and toothNumber step together, and the string
				// is what serves as the index.
				while (toothNumber <= lastTooth)
				{
					var__main_teeth[(int)(tooth == "" ? 0 : Convert.ToDouble(tooth, cul))] = "1";
					tooth = ((toothNumber = toothNumber + 1)).ToString(cul);
				}
				// Random.Next's upper bound is exclusive, so the sore tooth is one of 0 to 14.
				soreTooth = rnd.Next(0, 15).ToString(cul);
				var__main_teeth[(int)(soreTooth == "" ? 0 : Convert.ToDouble(soreTooth, cul))] = "2";
				__main_how_many();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_app_start");
				return "";
			}
		}
		
		/// <summary>
		/// When the io form gets focus, focus moves to whichever text box is enabled so keys keep
		/// reaching __io_mykey; on the non-cPPC path the last text is handed to SaySync again. Any
		/// failure after the checkpoint is dropped by the re-entry branch.
		/// </summary>
		private string __io_thisform_gotfocus()
		{
			int intDlTemp =0;
			try
			{
				if (err__io_thisform_gotfocus > 0)
				{
					if (err__io_thisform_gotfocus == 1)
					{
						err__io_thisform_gotfocus = 0;
					}
				}
				else
				{
					intDlTemp =1;
					if (((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled)
					{
						((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Focus();
					}
					else
					{
						((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Focus();
					}
					if (!(cPPC.ToLower(cul) == "true"))
					{
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync(var__io_lastext);
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__io_thisform_gotfocus = intDlTemp;
					localVars = new string[] {};
					return __io_thisform_gotfocus();
				}
				else
				{
					ShowError(ex, "__io_thisform_gotfocus");
					return "";
				}
			}
		}
		
		/// <summary>
		/// Send handler of the emailer form, working in two steps. The first Send, with a message
		/// of ten or more characters, stores the message and asks for the sender's first and last
		/// name. The second Send checks that the name has a space, writes both to m.txt, uploads
		/// the file over FTP as &lt;name&gt;.txt and closes the form. If the upload fails, the
		/// re-entry passes TrySendingAgain.exe to RunAppAtTime and tells the user.
		/// </summary>
		private string __emailer_sendthemessage_click()
		{
			string strDlTemp = "";
			int intDlTemp =0;
			try
			{
				if (err__emailer_sendthemessage_click > 0)
				{
					// Restores the saved temporary, which the catch block writes as the only
					// localVars entry.
					strDlTemp = localVars[(0)];
					if (err__emailer_sendthemessage_click == 1)
					{
						err__emailer_sendthemessage_click = 0;
						if (htControls["__updater_hw"] != null)
						{
							CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
						}
						__updater_hw = new System.Hardware();
						htControls["__updater_hw"] = __updater_hw;
						CEnhancedObject.htShemotAzamim[__updater_hw] = "__updater_hw";
						// Builds a tick count 20 seconds from now for RunAppAtTime; the
						// AddHours(0) and AddMinutes(0) calls leave it unchanged.
						System.Hardware.RunAppAtTime(System.IO.Path.Combine(b4pdir, "TrySendingAgain.exe"), (long)((double)new System.DateTime((long)((double)System.DateTime.Now.Ticks)).AddHours(0).AddMinutes(0).AddSeconds(20).Ticks));
						System.Windows.Forms.MessageBox.Show("We are sorry, but we are unable to send your message at this time. Your machine will keep trying. You can still use your machine normally.", "Emailer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
						return "";
					}
				}
				// The ten-character minimum applies only while the box is multiline, that is,
				// while it holds the message; in name mode a short name such as "Al Bo" passes.
				if (__emailer_textbox2.Text.Length < 10)
				{
					if (__emailer_textbox2.multiline)
					{
						System.Windows.Forms.MessageBox.Show("The message has to be at least ten characters or more! Either type in an appropriate message, or activate the CANCEL option to abort and return to the program.", "Invalid Input", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
						return "";
					}
				}
				// First Send without a name: park the message, turn the lower box into a
				// single-line name field and show the prompt in the upper box.
				if (!(var__emailer_s.ToLower(cul) == "true")
					&& LCompareEqual(var__emailer_textname, ""))
				{
					var__emailer_s = "true";
					__emailer_textbox1.Text = "Please enter your first and last name, then activate the SEND option again.";
					var__emailer_usertext = __emailer_textbox2.Text;
					__emailer_textbox2.Text = "";
					__emailer_textbox2.multiline = false;
					__emailer_textbox1.Focus();
					return "";
				}
				if (LCompareEqual(var__emailer_textname, ""))
				{
					// IndexOf gives "-1" when there is no space, so a single word such as "Alice"
					// is rejected.
					strDlTemp = __emailer_textbox2.Text.IndexOf(" ", 0).ToString(cul);
					if (LCompareEqual(strDlTemp, "-1"))
					{
						System.Windows.Forms.MessageBox.Show("Please enter your first and last name separated by a space then activate the SEND option again.", "Invalid Input", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
						__emailer_textbox2.Focus();
						return "";
					}
					// Name accepted: leave name mode and clear the close guard so the form may
					// close after sending.
					var__emailer_s = "false";
					var__emailer_cm = "false";
					var__emailer_textname = __emailer_textbox2.Text;
				}
				else
				{
					// A name is already known from an earlier message in this run, so the box
					// holds a new message and no name step is needed.
					var__emailer_cm = "false";
					var__emailer_usertext = __emailer_textbox2.Text;
				}
				__emailer_textbox2.multiline = true;
				__emailer_textbox1.Text = "Type in a message that you want RenraDex to see then activate the SEND option with the right soft-key or from the MenuBar on your unit. Don't forget to include an email address or phone number where we can reach you if you are asking us a question. The message can be as long as you like. To cancel, press the Left Soft-key, or select it from the MenuBar from your unit and activate it. To get back to this message, press TAB or Control+TAB.";
				// Opened in append mode, so earlier messages stay in m.txt and the whole file is
				// uploaded with this one.
				htStreams.Add("_emailer_c", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, "m.txt"), true, System.Text.Encoding.ASCII));
				// Trace: "dddd, mmmm dd, yyyy" lower-cased is unchanged, and replacing m with M
				// gives "dddd, MMMM dd, yyyy". The time pattern has no M, S or T, so it stays
				// "hh:mm tt". Both fields are shared with the rest of the program.
				dateFormat = "dddd, mmmm dd, yyyy".ToLower(cul).Replace("m","M");
				timeFormat = "hh:mm tt".Replace("M","m").Replace("S","s").Replace("T","t");
				((System.IO.StreamWriter)(htStreams["_emailer_c"])).WriteLine("Message written on " + (new System.DateTime((long)((double)System.DateTime.Now.Ticks))).ToString(dateFormat, cul) + " at " + (new System.DateTime((long)((double)System.DateTime.Now.Ticks))).ToString(timeFormat, cul) + ".");
				((System.IO.StreamWriter)(htStreams["_emailer_c"])).WriteLine(var__emailer_usertext + "\r\n");
				if (htStreams.Contains("_emailer_c"))
				{
					((Dbasic.IStream)(htStreams["_emailer_c"])).Close();
					htStreams.Remove("_emailer_c");
					System.GC.Collect();
				}
				// Checkpoint 1: from here a failure, such as no connection, re-enters with
				// err__emailer_sendthemessage_click = 1 and takes the retry branch above.
				intDlTemp =1;
				if (htControls["__updater_files"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_files"]);
				}
				__updater_files = new FTP.FTP();
				htControls["__updater_files"] = __updater_files;
				CEnhancedObject.htShemotAzamim[__updater_files] = "__updater_files";
				__updater_files.Open("RenraDex.example", "<message-user>", "<message-password>");
				__updater_files.PutFile(System.IO.Path.Combine(b4pdir, "m.txt"), var__emailer_textname + ".txt");
				__updater_files.Close();
				System.Windows.Forms.MessageBox.Show("Your message has been submitted. Thanks!", "Emailer", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				__emailer_form1.close();
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__emailer_sendthemessage_click = intDlTemp;
					localVars = new string[] {(strDlTemp)};
					return __emailer_sendthemessage_click();
				}
				ShowError(ex, "__emailer_sendthemessage_click");
				return "";
			}
		}
		
		/// <summary>
		/// Focus entering the emailer form lands on the message box if it has text, otherwise on
		/// the instructions box, whose keypress handler forwards typing into the message box.
		/// </summary>
		private string __emailer_emailere_gotfocus()
		{
			try
			{
				if (__emailer_textbox2.Text.Length == 0)
				{
					__emailer_textbox1.Focus();
				}
				else
				{
					__emailer_textbox2.Focus();
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__emailer_emailere_gotfocus");
				return "";
			}
		}
		
		/// <summary>
		/// Key handler for the first io text box on the non-cPPC path. During a human turn, key
		/// code 37 moves the pliars one tooth down and 39 one tooth up, with snap.wav on a move and
		/// bloop.wav at the ends (0 and 14). Keys are ignored during the program's own turn.
		/// </summary>
		private string __main_desktop_keydown()
		{
			try
			{
				if (!(cPPC.ToLower(cul) == "true"))
				{
					if (CompareEqual(var__main_turn, var__main_pac))
					{
						return "";
					}
					if (((ControlEvents.ControlEvents)(htControls["__main_desktop"])).KeyCode.ToString(cul) == "37")
					{
						if (LCompareEqual(var__main_pliars, "0"))
						{
							Other.Sound(System.IO.Path.Combine(b4pdir, "bloop.wav"));
						}
						else
						{
							// The step is done on a double and written back as a string, so "5"
							// becomes "4".
							var__main_pliars = ((var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul)) - 1).ToString(cul);
							Other.Sound(System.IO.Path.Combine(b4pdir, "snap.wav"));
						}
					}
					else if (((ControlEvents.ControlEvents)(htControls["__main_desktop"])).KeyCode.ToString(cul) == "39")
					{
						if (LCompareEqual(var__main_pliars, "14"))
						{
							Other.Sound(System.IO.Path.Combine(b4pdir, "bloop.wav"));
						}
						else
						{
							var__main_pliars = ((var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul)) + 1).ToString(cul);
							Other.Sound(System.IO.Path.Combine(b4pdir, "snap.wav"));
						}
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_desktop_keydown");
				return "";
			}
		}
		
		/// <summary>
		/// One human against the program. var__main_pac ends up equal to var__main_players, "2", so
		/// the program is player 2; then the directions question is asked as a line, with digits
		/// filtered out.
		/// </summary>
		private string __main_player_one()
		{
			try
			{
				var__io_numbers = "false";
				var__io_letters = "true";
				var__main_pac = "yes";
				var__main_players = "2";
				__io_inputline("directions_yes_no");
				Other.Sound(System.IO.Path.Combine(b4pdir, "1Player.wav"));
				var__main_pac = var__main_players;
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_player_one");
				return "";
			}
		}
		
		/// <summary>
		/// Percent-encodes a string for the error report URL: letters and digits are copied, and
		/// every other character becomes % followed by __emailer_bw.DecToHex of its code. An empty
		/// input skips the loop (lastIndex is -1) and returns "". char.IsLetter also accepts
		/// non-ASCII letters, which are copied unchanged. __emailer_bw is created in _globals, so
		/// this must not run before that.
		/// </summary>
		private string __emailer_encode(string var__emailer_m)
		{
			string encoded = "";
			string index = "";
			double lastIndex, indexNumber;
			try
			{
				encoded = "";
				index = "0";
				lastIndex = var__emailer_m.Length - 1;
				indexNumber = Convert.ToDouble(index, cul);
				while (indexNumber <= lastIndex)
				{
					if (!(char.IsDigit(var__emailer_m[(int)(index == "" ? 0 : Convert.ToDouble(index, cul))])
						|| char.IsLetter(var__emailer_m[(int)(index == "" ? 0 : Convert.ToDouble(index, cul))])))
					{
						encoded = encoded + "%" + __emailer_bw.DecToHex(var__emailer_m[(int)(index == "" ? 0 : Convert.ToDouble(index, cul))]);
					}
					else
					{
						encoded = encoded + var__emailer_m[(int)(index == "" ? 0 : Convert.ToDouble(index, cul))];
					}
					index = ((indexNumber = indexNumber + 1)).ToString(cul);
				}
				return encoded;
			}
			catch (Exception ex)
			{
				ShowError(ex, "__emailer_encode");
				return "";
			}
		}
		
		/// <summary>
		/// The program's own turn. After an announcement and a 2.1 s pause it plays one to five
		/// snaps (Next(1, 6)) with pauses of 100 to 1000 ms. It then picks a random tooth that is
		/// not yet pulled and acts on it like a space press: the sore tooth loses the game for the
		/// program, an intact one is pulled. Sleep blocks the UI thread, and DoEvents lets queued
		/// messages run between steps.
		/// </summary>
		private string __main_pac_play()
		{
			string snaps = "";
			string tries = "";
			string state = "";
			string snap = "";
			double lastSnap, snapNumber;
			try
			{
				Other.Sound(System.IO.Path.Combine(b4pdir, "myturn.wav"));
				System.Threading.Thread.Sleep(2100);
				snaps = rnd.Next(1, 6).ToString(cul);
				snap = "1";
				lastSnap = snaps == "" ? 0 : Convert.ToDouble(snaps, cul);
				snapNumber = Convert.ToDouble(snap, cul);
				while (snapNumber <= lastSnap)
				{
					Other.Sound(System.IO.Path.Combine(b4pdir, "snap.wav"));
					System.Threading.Thread.Sleep(100 * rnd.Next(1, 11));
					System.Windows.Forms.Application.DoEvents();
					snap = ((snapNumber = snapNumber + 1)).ToString(cul);
				}
				// Random picks skip pulled teeth. The counter is checked right after each pick, so
				// only nine picks are ever tested and the tenth hands over to __main_lfltr, which
				// scans in order.
				tries = "0";
				do
				{
					var__main_pliars = rnd.Next(0, 15).ToString(cul);
					tries = ((tries == "" ? 0 : Convert.ToDouble(tries, cul)) + 1).ToString(cul);
					if (LCompareEqual(tries, "10"))
					{
						__main_lfltr();
						return "";
					}
					System.Windows.Forms.Application.DoEvents();
				}
				while (LCompareEqual((state = var__main_teeth[(int)(var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul))]) == null ? "" : state, "0"));
				System.Threading.Thread.Sleep(200);
				// Only "2" and "1" lead anywhere; the loop above guarantees the picked tooth is
				// not "0".
				if (LCompareEqual((state = var__main_teeth[(int)(var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul))]) == null ? "" : state, "2"))
				{
					__main_pacgame_over();
					return "";
				}
				if (LCompareEqual((state = var__main_teeth[(int)(var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul))]) == null ? "" : state, "1"))
				{
					__main_make_hole();
					return "";
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_pac_play");
				return "";
			}
		}
		
		/// <summary>
		/// All fourteen healthy teeth are pulled. Disposes the key watchers so the pliars can no
		/// longer move, stops the sounds, and asks about another game as a line answer.
		/// </summary>
		private string __main_game_win()
		{
			try
			{
				if (htControls["__main_hk"] != null && htControls["__main_hk"] is System.IDisposable)
				{
					((System.IDisposable)(htControls["__main_hk"])).Dispose();
				}
				if (htControls["__main_desktop"] != null && htControls["__main_desktop"] is System.IDisposable)
				{
					((System.IDisposable)(htControls["__main_desktop"])).Dispose();
				}
				__main_speaker.stopSounds();
				var__io_letters = "true";
				__io_inputline("play_again");
				Other.Sound(System.IO.Path.Combine(b4pdir, "wongame.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_game_win");
				return "";
			}
		}
		
		/// <summary>
		/// Starts a round for the current turn. Letters are filtered for the space-to-pull prompt
		/// and the breathing loop restarts; then either the program plays, or a single-character
		/// prompt waits for __main_presses.
		/// </summary>
		private string __main_game_begin()
		{
			try
			{
				var__io_letters = "false";
				__main_speaker.stopSounds();
				// playSound's result goes through channel() and is stored in breathec, so that the
				// loop flag can be set on that channel.
				__main_breathec.Value = __main_speaker.channel(__main_speaker.playSound(__main_breathes.Value()));
				__main_breathec.LoopChannel = true;
				// With var__main_pac set to "" this never matches, because turns start at "1" and
				// only "" against "0" gets the special match.
				if (CompareEqual(var__main_turn, var__main_pac))
				{
					__main_pac_play();
					return "";
				}
				__io_inputcharacter("presses");
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_game_begin");
				return "";
			}
		}
		
		/// <summary>
		/// Menu handler. __updater_anyannouncements shows any announcement itself and returns
		/// "true"; a result of "false", including after a failed request, gives the
		/// no-announcements box here.
		/// </summary>
		private string __io_checkforannouncements_click()
		{
			try
			{
				if (!(__updater_anyannouncements().ToLower(cul) == "true"))
				{
					System.Windows.Forms.MessageBox.Show("There are no new important announcements at this time.", "Check for Announcements", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_checkforannouncements_click");
				return "";
			}
		}
		
		/// <summary>
		/// When the io form closes, the transcript is deleted and the speaker is closed.
		/// </summary>
		private string __io_form1_close()
		{
			try
			{
				System.IO.File.Delete(System.IO.Path.Combine(b4pdir, b4pdir + @"\displayed.txt"));
				__main_closemainprogram();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_form1_close");
				return "";
			}
		}
		
		/// <summary>
		/// Asks for one character: stops the io timer, sets mode "2", opens input and names the
		/// main sub that will receive the key.
		/// </summary>
		private string __io_inputcharacter(string var__io_c)
		{
			try
			{
				((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Enabled = false;
				var__io_k = "2";
				var__io_input = "true";
				var__io_cls = var__io_c;
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__io_inputcharacter");
				return "";
			}
		}
		
		/// <summary>
		/// First prompt, the number of players as one keypress; punctuation and letters are
		/// filtered so digits get through.
		/// </summary>
		private string __main_how_many()
		{
			try
			{
				var__io_punctuation = "false";
				var__io_letters = "false";
				__io_inputcharacter("number_of_players");
				Other.Sound(System.IO.Path.Combine(b4pdir, "welcome.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_how_many");
				return "";
			}
		}
		
		/// <summary>
		/// Hardware-key counterpart of __main_desktop_keydown with the same 0 to 14 limits. It does
		/// not check cPPC, and it compares the pressed key with the watcher's KeyLeft and KeyRight.
		/// </summary>
		private string __main_hk_hardkeypressed()
		{
			try
			{
				if (CompareEqual(var__main_turn, var__main_pac))
				{
					return "";
				}
				if (((System.HardKeys)(htControls["__main_hk"])).KeyPressed.ToString(cul) == ((System.HardKeys)(htControls["__main_hk"])).KeyLeft.ToString(cul))
				{
					if (LCompareEqual(var__main_pliars, "0"))
					{
						Other.Sound(System.IO.Path.Combine(b4pdir, "bloop.wav"));
					}
					else
					{
						var__main_pliars = ((var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul)) - 1).ToString(cul);
						Other.Sound(System.IO.Path.Combine(b4pdir, "snap.wav"));
					}
				}
				else if (((System.HardKeys)(htControls["__main_hk"])).KeyPressed.ToString(cul) == ((System.HardKeys)(htControls["__main_hk"])).KeyRight.ToString(cul))
				{
					if (LCompareEqual(var__main_pliars, "14"))
					{
						Other.Sound(System.IO.Path.Combine(b4pdir, "bloop.wav"));
					}
					else
					{
						var__main_pliars = ((var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul)) + 1).ToString(cul);
						Other.Sound(System.IO.Path.Combine(b4pdir, "snap.wav"));
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_hk_hardkeypressed");
				return "";
			}
		}
		
		/// <summary>
		/// Pulls the tooth under the pliars: counts it, marks the slot "0", plays pop.wav to the
		/// end, then either declares a win at 14 holes or passes the turn. For example, with holes
		/// at "13", one more pull makes "14" and __main_game_win runs.
		/// </summary>
		private string __main_make_hole()
		{
			try
			{
				var__main_holes = ((var__main_holes == "" ? 0 : Convert.ToDouble(var__main_holes, cul)) + 1).ToString(cul);
				var__main_teeth[(int)(var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul))] = "0";
				__main_wv.PlaySync(b4pdir + @"\pop.wav");
				if (LCompareEqual(var__main_holes, "14"))
				{
					__main_game_win();
				}
				else
				{
					__main_turn_it();
				}
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_make_hole");
				return "";
			}
		}
		
		/// <summary>
		/// Returns the directory part of a path by scanning back to the last
		/// DirectorySeparatorChar. For "C:\a\b.zip" the scan stops at index 4 and
		/// Other.SubString(f, 0, 4) is returned. With no separator the index runs below 0, the
		/// indexing throws, and ShowError reports it, giving "".
		/// </summary>
		private string __updater_pathonly(string var__updater_f)
		{
			string index = "";
			try
			{
				index = (var__updater_f.Length - 1).ToString(cul);
				while (!(var__updater_f[(int)(index == "" ? 0 : Convert.ToDouble(index, cul))].ToString(cul) == System.IO.Path.DirectorySeparatorChar.ToString()))
				{
					index = ((index == "" ? 0 : Convert.ToDouble(index, cul)) - 1).ToString(cul);
				}
				return Other.SubString(var__updater_f, 0, (int)(index == "" ? 0 : Convert.ToDouble(index, cul)));
			}
			catch (Exception ex)
			{
				ShowError(ex, "__updater_pathonly");
				return "";
			}
		}
		
		private string __io_speechsettings(string var__io_j)
		{
			string strDlTemp = "";
			string strDlTemp2 = "";
			int intDlTemp =0;
			try
			{
				if (err__io_speechsettings > 0)
				{
					strDlTemp2 = localVars[(1)];
					strDlTemp = localVars[(0)];
					if (err__io_speechsettings == 1)
					{
						err__io_speechsettings = 0;
						__io_speechsettings("cancel");
						return "";
					}
				}
				intDlTemp =1;
				((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Text = "";
				// Cancel puts back the voice and rate saved on entry and the prompt state saved in
				// var__io_ip.
				if (LCompareEqual(var__io_j, "cancel"))
				{
					var__io_seing = "0";
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice = (int)(var__io_ov == "" ? 0 : Convert.ToDouble(var__io_ov, cul));
					var__io_input = var__io_ip;
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SpeechRate = (int)(var__io_os == "" ? 0 : Convert.ToDouble(var__io_os, cul));
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync("cancelled. You are back inside the application. " + var__io_lastext);
					return "";
				}
				// Opening the menu: save the current voice and rate, then switch to
				// single-character mode for the choice.
				if (LCompareEqual(var__io_seing, "0"))
				{
					var__io_seing = "1";
					var__io_k = "2";
					var__io_ov = ((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice.ToString(cul);
					var__io_os = ((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SpeechRate.ToString(cul);
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync("speech settings menu, select from: 1, select a new voice, 2, change speech rate, 3, save and exit, or 4, cancel.");
					return "";
				}
				double lastVoice, voiceNumber;
				if (LCompareEqual(var__io_seing, "1"))
				{
					// Choices outside 1 to 3 cancel, which includes 4, the spoken cancel option.
					if ((var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) > 3 || (var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) < 1)
					{
						__io_speechsettings("cancel");
						return "";
					}
					// 2: ask for a rate. __io_mykey has already left mode "2", so the next keys
					// build a line ended by Enter.
					if (LCompareEqual(var__io_j, "2"))
					{
						var__io_input = "true";
						var__io_seing = "3";
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync("How fast do you want the speech rate? Enter a number between 1 and 20. For the default speed, enter 10 as your choice.");
						return "";
					}
					// 3: write voice and rate as two lines to SpeechSettings.bsf, overwriting it;
					// __io_wantspeech reads them back in the same order.
					if (LCompareEqual(var__io_j, "3"))
					{
						var__io_seing = "0";
						var__io_input = var__io_ip;
						htStreams.Add("_io_aa", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, "SpeechSettings.bsf"), false, System.Text.Encoding.UTF8));
						((System.IO.StreamWriter)(htStreams["_io_aa"])).WriteLine(((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice.ToString(cul) + "\r\n" + ((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SpeechRate.ToString(cul));
						if (htStreams.Contains("_io_aa"))
						{
							((Dbasic.IStream)(htStreams["_io_aa"])).Close();
							htStreams.Remove("_io_aa");
							System.GC.Collect();
						}
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync("Settings are saved. " + var__io_lastext);
						return "";
					}
					if (LCompareEqual(var__io_j, "1"))
					{
						// A single voice leaves nothing to choose.
						if (((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voices == 1)
						{
							var__io_seing = "0";
							var__io_input = var__io_ip;
							((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync("This option isn't available at this time because you have no voices to choose from. " + var__io_lastext);
							return "";
						}
						var__io_seing = "2";
						var__io_input = "true";
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync("Select from one of " + ((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voices.ToString(cul) + " voices.");
						strDlTemp = "0";
						lastVoice = ((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voices - 1;
						voiceNumber = Convert.ToDouble(strDlTemp, cul);
						// Each voice reads out its 1-based number and name, for example "1, "
						// followed by the first voice's name. A key typed meanwhile puts text in
						// __io_first, which stops the listing so the answer can be read. After the
						// full list, the original voice is restored.
						while (voiceNumber <= lastVoice)
						{
							System.Windows.Forms.Application.DoEvents();
							if (((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Text.Length > 0)
							{
								return "";
							}
							strDlTemp2 = ((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).VoiceName((int)(strDlTemp == "" ? 0 : Convert.ToDouble(strDlTemp, cul)));
							((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice = (int)(strDlTemp == "" ? 0 : Convert.ToDouble(strDlTemp, cul));
							((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync(((strDlTemp == "" ? 0 : Convert.ToDouble(strDlTemp, cul)) + 1).ToString(cul) + ", " + strDlTemp2);
							System.Windows.Forms.Application.DoEvents();
							if (((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Text.Length > 0)
							{
								return "";
							}
							strDlTemp = ((voiceNumber = voiceNumber + 1)).ToString(cul);
						}
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice = (int)(var__io_ov == "" ? 0 : Convert.ToDouble(var__io_ov, cul));
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync("please select by number, or press space to cancel.");
						return "";
					}
				}
				// Rate answers 1 to 20 become SpeechRate = answer minus 10: 10 gives 0, 1 gives
				// -9, 20 gives 10. Anything out of range cancels.
				if (LCompareEqual(var__io_seing, "3"))
				{
					var__io_input = var__io_ip;
					var__io_seing = "0";
					if ((var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) < 1 || (var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) > 20)
					{
						__io_speechsettings("cancel");
						return "";
					}
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SpeechRate = (int)((var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) - 10);
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync(var__io_lastext);
					return "";
				}
				// Voice answers count from 1, so 2 selects voice index 1. An answer of 0 replays
				// the list, and more than Voices cancels.
				if (LCompareEqual(var__io_seing, "2"))
				{
					if ((var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) < 0 || (var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) > ((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voices)
					{
						__io_speechsettings("cancel");
						return "";
					}
					if (LCompareEqual(var__io_j, "0"))
					{
						var__io_seing = "1";
						__io_speechsettings("1");
						return "";
					}
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice = (int)((var__io_j == "" ? 0 : Convert.ToDouble(var__io_j, cul)) - 1);
					var__io_input = var__io_ip;
					var__io_seing = "0";
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Text = "";
					((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync(((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).VoiceName((int)((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice) + " is selected. " + var__io_lastext);
					return "";
				}
				// Any other state cancels.
				__io_speechsettings("cancel");
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__io_speechsettings = intDlTemp;
					localVars = new string[] {(strDlTemp),
					(strDlTemp2)};
					return __io_speechsettings(var__io_j);
				}
				else
				{
					ShowError(ex, "__io_speechsettings");
					return "";
				}
			}
		}
		
		/// <summary>
		/// Swallows every key, so the change notes can be read but not edited.
		/// </summary>
		private string __updater_updates_keypress(string var__updater_key)
		{
			try
			{
				__updater_updates.handled = true;
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__updater_updates_keypress");
				return "";
			}
		}
		
		/// <summary>
		/// Prints text c and, after i seconds, continues with main.&lt;cc&gt;; every line is
		/// appended to displayed.txt. On the cPPC path the text goes into whichever of the two
		/// stacked boxes was not in use, and the io timer runs __io_go_tick after i × 1000 ms
		/// ("2.5" gives 2500). Otherwise the text is not put in a box: it is handed to SaySync, and
		/// __io_go_tick is called directly once that returns, so i has no effect.
		/// </summary>
		private string __io_printandtime(string var__io_c, string var__io_i, string var__io_cc)
		{
			int intDlTemp =0;
			try
			{
				if (err__io_printandtime > 0)
				{
					if (err__io_printandtime == 1)
					{
						err__io_printandtime = 0;
					}
				}
				else
				{
					htStreams.Add("_io_d", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + @"\displayed.txt"), true, System.Text.Encoding.ASCII));
					((System.IO.StreamWriter)(htStreams["_io_d"])).WriteLine(var__io_c);
					if (htStreams.Contains("_io_d"))
					{
						((Dbasic.IStream)(htStreams["_io_d"])).Close();
						htStreams.Remove("_io_d");
						System.GC.Collect();
					}
					if (!(cPPC.ToLower(cul) == "true"))
					{
						var__io_lastext = var__io_c;
					}
					if (cPPC.ToLower(cul) == "true")
					{
						((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Interval = (int)((var__io_i == "" ? 0 : Convert.ToDouble(var__io_i, cul)) * 1000);
						// Alternation: if the first box is active, fill and show the second one,
						// then return.
						if (((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled)
						{
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Enabled = true;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Visible = true;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled = false;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Text = var__io_c;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Focus();
							var__io_cls1 = var__io_cc;
							((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Enabled = true;
							return "";
						}
					}
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled = true;
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Visible = true;
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Visible = false;
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Enabled = false;
					if (cPPC.ToLower(cul) == "true")
					{
						((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Text = var__io_c;
					}
					var__io_cls1 = var__io_cc;
					if (cPPC.ToLower(cul) == "true")
					{
						((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Enabled = true;
					}
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Focus();
					// Checkpoint: a failure while speaking or in the continuation re-enters and is
					// dropped without a dialog.
					intDlTemp =1;
					if (!(cPPC.ToLower(cul) == "true"))
					{
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync(var__io_c);
						__io_go_tick();
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__io_printandtime = intDlTemp;
					localVars = new string[] {};
					return __io_printandtime(var__io_c, var__io_i, var__io_cc);
				}
				else
				{
					ShowError(ex, "__io_printandtime");
					return "";
				}
			}
		}
		
		/// <summary>
		/// Three humans: var__main_pac is left unchanged, then the directions question is asked as
		/// a line.
		/// </summary>
		private string __main_three_players()
		{
			try
			{
				var__io_numbers = "false";
				var__io_letters = "true";
				__io_inputline("directions_yes_no");
				Other.Sound(System.IO.Path.Combine(b4pdir, "3players.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_three_players");
				return "";
			}
		}
		
		/// <summary>
		/// Space on a tooth already pulled: nothing happens, and the same player presses again.
		/// </summary>
		private string __main_nothing()
		{
			try
			{
				__io_inputcharacter("presses");
				Other.Sound(System.IO.Path.Combine(b4pdir, "nothing.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_nothing");
				return "";
			}
		}
		
		/// <summary>
		/// Requests the announcement text over HTTP. Anything other than the exact reply "none" is
		/// shown in a box and "true" is returned; a failed request re-enters with the error flag
		/// set and returns "false".
		/// </summary>
		private string __updater_anyannouncements()
		{
			string strDlTemp = "";
			int intDlTemp =0;
			try
			{
				if (err__updater_anyannouncements > 0)
				{
					strDlTemp = localVars[(0)];
					if (err__updater_anyannouncements == 1)
					{
						err__updater_anyannouncements = 0;
						return "false";
					}
				}
				intDlTemp =1;
				if (htControls["__emailer_response"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
				}
				__emailer_response = new HTTP.WebResponse();
				htControls["__emailer_response"] = __emailer_response;
				CEnhancedObject.htShemotAzamim[__emailer_response] = "__emailer_response";
				if (htControls["__emailer_request"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
				}
				__emailer_request = new HTTP.WebRequest("http://RenraDex.example/cgi-bin/anymessages.exw");
				htControls["__emailer_request"] = __emailer_request;
				CEnhancedObject.htShemotAzamim[__emailer_request] = "__emailer_request";
				__emailer_response.Value = __emailer_request.GetResponse();
				strDlTemp = __emailer_response.GetString();
				__emailer_response.Close();
				if (!LCompareEqual(strDlTemp, "none"))
				{
					System.Windows.Forms.MessageBox.Show(strDlTemp, "THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					return "true";
				}
				else
				{
					return "false";
				}
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__updater_anyannouncements = intDlTemp;
					localVars = new string[] {(strDlTemp)};
					return __updater_anyannouncements();
				}
				else
				{
					ShowError(ex, "__updater_anyannouncements");
					return "";
				}
			}
		}
		
		/// <summary>
		/// Opens the emailer in message mode with focus on the instructions box; typing there is
		/// forwarded to the message box.
		/// </summary>
		private string __emailer_writemessage()
		{
			try
			{
				var__emailer_s = "false";
				__emailer_form1.show();
				__emailer_textbox1.Focus();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__emailer_writemessage");
				return "";
			}
		}
		
		/// <summary>
		/// Announces players 1 to 3 with their own wav files, then starts the round; any other turn
		/// number starts silently.
		/// </summary>
		private string __main_turn_play()
		{
			try
			{
				if (LCompareEqual(var__main_turn, "1"))
				{
					Other.Sound(System.IO.Path.Combine(b4pdir, "player1turn.wav"));
				}
				else if (LCompareEqual(var__main_turn, "2"))
				{
					Other.Sound(System.IO.Path.Combine(b4pdir, "player2turn.wav"));
				}
				else if (LCompareEqual(var__main_turn, "3"))
				{
					Other.Sound(System.IO.Path.Combine(b4pdir, "player3turn.wav"));
				}
				__main_game_begin();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_turn_play");
				return "";
			}
		}
		
		/// <summary>
		/// Sets up speech. On the non-cPPC path it creates the SpeechLibDesktop object as __io_spl,
		/// which every SaySync call relies on, and switches off the swallowed first key; when more
		/// than one voice exists it restores voice and rate from SpeechSettings.bsf. On the cPPC
		/// path a No in the yes/no box turns speech off. Setting var__io_ws makes Escape open the
		/// settings.
		/// </summary>
		private string __io_wantspeech()
		{
			string strDlTemp = "";
			string strDlTemp2 = "";
			int intDlTemp =0;
			try
			{
				if (err__io_wantspeech > 0)
				{
					strDlTemp2 = localVars[(1)];
					strDlTemp = localVars[(0)];
					if (err__io_wantspeech == 1)
					{
						err__io_wantspeech = 0;
						if (htStreams.Contains("_io_aa"))
						{
							((Dbasic.IStream)(htStreams["_io_aa"])).Close();
							htStreams.Remove("_io_aa");
						}
						return "";
					}
				}
				var__io_ws = "true";
				if (!(cPPC.ToLower(cul) == "true"))
				{
					if (htControls["__io_spl"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__io_spl"]);
					}
					htControls["__io_spl"] = new SpeechLibDesktop.SpeechLibDesktop();
					CEnhancedObject.htShemotAzamim[htControls["__io_spl"]] = "__io_spl";
					CEnhancedObject.AddEventsForUnknownControls(htControls["__io_spl"], "__io_spl");
					var__io_speech = "false";
					if (((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voices == 1)
					{
						return "";
					}
					intDlTemp =1;
					if (System.IO.File.Exists(System.IO.Path.Combine(b4pdir, "SpeechSettings.bsf")))
					{
						// First line is the voice, second the rate, matching the order
						// __io_speechsettings writes them. A bad file throws, and the re-entry
						// branch closes the reader.
						htStreams.Add("_io_aa", new Dbasic.CStreamReader(System.IO.Path.Combine(b4pdir, "SpeechSettings.bsf"), System.Text.Encoding.UTF8));
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).Voice = (int)Convert.ToDouble(((System.IO.StreamReader)(htStreams["_io_aa"])).ReadLine(), cul);
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SpeechRate = (int)Convert.ToDouble(((System.IO.StreamReader)(htStreams["_io_aa"])).ReadLine(), cul);
						if (htStreams.Contains("_io_aa"))
						{
							((Dbasic.IStream)(htStreams["_io_aa"])).Close();
							htStreams.Remove("_io_aa");
							System.GC.Collect();
						}
					}
					return "";
				}
				if (System.Windows.Forms.MessageBox.Show("", "speech", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.No)
				{
					var__io_speech = "false";
				}
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__io_wantspeech = intDlTemp;
					localVars = new string[] {(strDlTemp),
					(strDlTemp2)};
					return __io_wantspeech();
				}
				else
				{
					ShowError(ex, "__io_wantspeech");
					return "";
				}
			}
		}
		
		/// <summary>
		/// Keys typed in the instructions box are appended to the message box instead, with the
		/// caret moved to the end and focus moved there; Tab only switches boxes.
		/// </summary>
		private string __emailer_textbox1_keypress(string var__emailer_key)
		{
			try
			{
				if (LCompareEqual(var__emailer_key, "\t"))
				{
					__emailer_textbox1.handled = true;
					__emailer_textbox2.Focus();
					return "";
				}
				__emailer_textbox2.Text = __emailer_textbox2.Text + var__emailer_key;
				__emailer_textbox2.SelectionStart = __emailer_textbox2.Text.Length;
				__emailer_textbox2.Focus();
				__emailer_textbox1.handled = true;
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__emailer_textbox1_keypress");
				return "";
			}
		}
		
		/// <summary>
		/// Menu-triggered check: var__updater_onlycheck makes __updater_check skip the
		/// announcement, and any result other than "true" shows the no-updates box.
		/// </summary>
		private string __io_checkforupdates_click()
		{
			try
			{
				var__updater_onlycheck = "true";
				if (!(__updater_check().ToLower(cul) == "true"))
				{
					System.Windows.Forms.MessageBox.Show("There are no updates available for this program.", "Update Request", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_checkforupdates_click");
				return "";
			}
		}
		
		/// <summary>
		/// A human pulled the sore tooth: key watchers disposed, sounds stopped, scream.wav played
		/// to the end, then a line prompt asks about another game.
		/// </summary>
		private string __main_game_over()
		{
			try
			{
				if (htControls["__main_hk"] != null && htControls["__main_hk"] is System.IDisposable)
				{
					((System.IDisposable)(htControls["__main_hk"])).Dispose();
				}
				if (htControls["__main_desktop"] != null && htControls["__main_desktop"] is System.IDisposable)
				{
					((System.IDisposable)(htControls["__main_desktop"])).Dispose();
				}
				__main_speaker.stopSounds();
				__main_wv.PlaySync(b4pdir + @"\scream.wav");
				var__io_letters = "true";
				__io_inputline("play_again");
				Other.Sound(System.IO.Path.Combine(b4pdir, "loser.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_game_over");
				return "";
			}
		}
		
		/// <summary>
		/// Closing the change notes leads on to the download question.
		/// </summary>
		private string __updater_features_close()
		{
			try
			{
				__updater_getdown();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__updater_features_close");
				return "";
			}
		}
		
		/// <summary>
		/// Focus on the notes form is passed to its text box.
		/// </summary>
		private string __updater_featurese_gotfocus()
		{
			try
			{
				__updater_updates.Focus();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__updater_featurese_gotfocus");
				return "";
			}
		}
		
		/// <summary>
		/// Tab in the message box goes back to the instructions box; other keys are left to the
		/// box.
		/// </summary>
		private string __emailer_textbox2_keypress(string var__emailer_key)
		{
			try
			{
				if (LCompareEqual(var__emailer_key, "\t"))
				{
					__emailer_textbox2.handled = true;
					__emailer_textbox1.Focus();
					return "";
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__emailer_textbox2_keypress");
				return "";
			}
		}
		
		/// <summary>
		/// Releases the speaker opened in __main_app_start.
		/// </summary>
		private string __main_closemainprogram()
		{
			try
			{
				__main_speaker.close();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_closemainprogram");
				return "";
			}
		}
		
		/// <summary>
		/// Fallback pick for the program: it takes the lowest-numbered tooth that is not pulled. If
		/// that one is the sore tooth, the run ends in __main_game_over even when healthy teeth
		/// remain higher up; for example, tooth 0 pulled, 1 sore and 2 intact stops at 1.
		/// </summary>
		private string __main_lfltr()
		{
			string state = "";
			string tooth = "";
			double lastTooth, toothNumber;
			try
			{
				tooth = "0";
				lastTooth = 14;
				toothNumber = Convert.ToDouble(tooth, cul);
				while (toothNumber <= lastTooth)
				{
					if (!LCompareEqual((state = var__main_teeth[(int)(tooth == "" ? 0 : Convert.ToDouble(tooth, cul))]) == null ? "" : state, "0"))
					{
						if (LCompareEqual((state = var__main_teeth[(int)(tooth == "" ? 0 : Convert.ToDouble(tooth, cul))]) == null ? "" : state, "1"))
						{
							var__main_pliars = tooth;
							__main_make_hole();
							return "";
						}
						if (LCompareEqual((state = var__main_teeth[(int)(tooth == "" ? 0 : Convert.ToDouble(tooth, cul))]) == null ? "" : state, "2"))
						{
							__main_game_over();
							return "";
						}
					}
					tooth = ((toothNumber = toothNumber + 1)).ToString(cul);
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_lfltr");
				return "";
			}
		}
		
		/// <summary>
		/// Close menu: closing mainForm leads to cleanup; without a mainForm, CloseProgram runs
		/// directly.
		/// </summary>
		private string __io_closeprogram_click()
		{
			try
			{
				if (mainForm != null)
				{
					mainForm.Close();
				}
				else
				{
					CloseProgram();
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_closeprogram_click");
				return "";
			}
		}
		
		/// <summary>
		/// Same display path as __io_printandtime, without the timer and continuation: it logs the
		/// text, alternates the boxes on the cPPC path, and otherwise hands the text to SaySync.
		/// </summary>
		private string __io_printwithnotime(string var__io_c)
		{
			int intDlTemp =0;
			try
			{
				if (err__io_printwithnotime > 0)
				{
					if (err__io_printwithnotime == 1)
					{
						err__io_printwithnotime = 0;
					}
				}
				else
				{
					htStreams.Add("_io_d", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + @"\displayed.txt"), true, System.Text.Encoding.ASCII));
					((System.IO.StreamWriter)(htStreams["_io_d"])).WriteLine(var__io_c);
					if (htStreams.Contains("_io_d"))
					{
						((Dbasic.IStream)(htStreams["_io_d"])).Close();
						htStreams.Remove("_io_d");
						System.GC.Collect();
					}
					if (!(cPPC.ToLower(cul) == "true"))
					{
						var__io_lastext = var__io_c;
					}
					if (cPPC.ToLower(cul) == "true")
					{
						if (((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled)
						{
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Enabled = true;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Visible = true;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled = false;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Text = var__io_c;
							((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Focus();
							return "";
						}
					}
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Enabled = true;
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Visible = true;
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Visible = false;
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_second"])).Enabled = false;
					if (cPPC.ToLower(cul) == "true")
					{
						((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Text = var__io_c;
					}
					((Dbasic.EnhancedControls.CEnhancedTextBox)(htControls["__io_first"])).Focus();
					intDlTemp =1;
					if (!(cPPC.ToLower(cul) == "true"))
					{
						((SpeechLibDesktop.SpeechLibDesktop)(htControls["__io_spl"])).SaySync(var__io_c);
					}
				}
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__io_printwithnotime = intDlTemp;
					localVars = new string[] {};
					return __io_printwithnotime(var__io_c);
				}
				else
				{
					ShowError(ex, "__io_printwithnotime");
					return "";
				}
			}
		}
		
		/// <summary>
		/// A human's move. Space pulls the tooth under the pliars, with the outcome set by that
		/// tooth's state; any other key, digits included, just re-opens the prompt.
		/// </summary>
		private string __main_presses(string var__main_p)
		{
			string state = "";
			try
			{
				if (LCompareEqual(var__main_p, " "))
				{
					if (LCompareEqual((state = var__main_teeth[(int)(var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul))]) == null ? "" : state, "2"))
					{
						__main_game_over();
						return "";
					}
					if (LCompareEqual((state = var__main_teeth[(int)(var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul))]) == null ? "" : state, "1"))
					{
						__main_make_hole();
						return "";
					}
					if (LCompareEqual((state = var__main_teeth[(int)(var__main_pliars == "" ? 0 : Convert.ToDouble(var__main_pliars, cul))]) == null ? "" : state, "0"))
					{
						__main_nothing();
						return "";
					}
				}
				__io_inputcharacter("presses");
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_presses");
				return "";
			}
		}
		
		/// <summary>
		/// Two humans: asks, as a line, whether the program should join as player 3.
		/// </summary>
		private string __main_players_two()
		{
			try
			{
				var__io_numbers = "false";
				var__io_letters = "true";
				__io_inputline("player2Pac");
				Other.Sound(System.IO.Path.Combine(b4pdir, "player2.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_players_two");
				return "";
			}
		}
		
		/// <summary>
		/// Shows the change notes from entry 3 of the update list; a list with fewer than four
		/// entries throws, and ShowError reports it.
		/// </summary>
		private string __updater_showfeatures()
		{
			string changes = "";
			try
			{
				__updater_updates.Text = (changes = var__updater_temp[3]) == null ? "" : changes;
				__updater_features.show();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__updater_showfeatures");
				return "";
			}
		}
		
		/// <summary>
		/// Timer tick and direct continuation. Stops the timer first so it fires only once, then
		/// calls main.&lt;var__io_cls1&gt; with no arguments unless that name is empty.
		/// </summary>
		private string __io_go_tick()
		{
			try
			{
				((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Enabled = false;
				if (LCompareEqual(var__io_cls1, ""))
				{
					return "";
				}
				((del0)htSubs["_" + Dbasic.Other.FixRuntimeControlName("main." + var__io_cls1,"io").ToLower(cul)])();
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__io_go_tick");
				return "";
			}
		}
		
		/// <summary>
		/// Runs on each close of the emailer form. While var__emailer_cm is "true" the close is
		/// cancelled; in every case the guard is re-armed and the message box cleared for next
		/// time.
		/// </summary>
		private string __emailer_form1_close()
		{
			try
			{
				if (var__emailer_cm.ToLower(cul) == "true")
				{
					__emailer_form1.cancelClose = true;
				}
				var__emailer_cm = "true";
				__emailer_textbox2.Text = "";
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__emailer_form1_close");
				return "";
			}
		}
		
		/// <summary>
		/// Plays the directions, then waits for any key, which continues into __main_prestart.
		/// </summary>
		private string __main_directions()
		{
			try
			{
				__io_inputcharacter("prestart");
				Other.Sound(System.IO.Path.Combine(b4pdir, "directions.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_directions");
				return "";
			}
		}
		
		/// <summary>
		/// The answer must be exactly "yes" or "no", case-sensitive; anything else asks again. "no"
		/// creates the key watchers and starts the game, as __main_prestart does after the
		/// directions.
		/// </summary>
		private string __main_directions_yes_no(string var__main_dyn)
		{
			string answer = "";
			try
			{
				answer = var__main_dyn;
				if (LCompareEqual(answer, "yes"))
				{
					__main_directions();
					return "";
				}
				if (LCompareEqual(answer, "no"))
				{
					if (htControls["__main_hk"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hk"]);
					}
					htControls["__main_hk"] = new System.HardKeys((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","io.form1"),true,false,true);
					CEnhancedObject.htShemotAzamim[htControls["__main_hk"]] = "__main_hk";
					CEnhancedObject.AddEventsForUnknownControls(htControls["__main_hk"], "__main_hk");
					if (!(cPPC.ToLower(cul) == "true"))
					{
						if (htControls["__main_desktop"] != null)
						{
							CEnhancedObject.htShemotAzamim.Remove(htControls["__main_desktop"]);
						}
						htControls["__main_desktop"] = new ControlEvents.ControlEvents((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","io.first"));
						CEnhancedObject.htShemotAzamim[htControls["__main_desktop"]] = "__main_desktop";
						CEnhancedObject.AddEventsForUnknownControls(htControls["__main_desktop"], "__main_desktop");
					}
					__main_game_start();
					return "";
				}
				// The lookup key is lower-cased, so this spelling is meant to reach the same
				// handler as directions_yes_no.
				__io_inputline("Directions_Yes_No");
				Other.Sound(System.IO.Path.Combine(b4pdir, "dirornot.wav"));
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_directions_yes_no");
				return "";
			}
		}
		
		/// <summary>
		/// Downloads and installs the update described by var__updater_temp, using three
		/// checkpoints handled by re-entry. After a Yes, the local target is resolved inside b4pdir
		/// and the remote file is fetched over FTP. If its name ends in zip it is unzipped into its
		/// own folder. The user is then told to restart, the executable is passed to RunAppAtTime
		/// for five seconds ahead, and the program closes.
		/// </summary>
		private string __updater_getdown()
		{
			string strDlTemp = "";
			string strDlTemp2 = "";
			string strDlTemp3 = "";
			string strDlTemp4 = "";
			string strDlTemp5 = "";
			string strDlTemp6 = "";
			string strDlTemp7 = "";
			string strDlTemp8 = "";
			string strDlTemp9 = "";
			int intDlTemp =0;
			bool retrying = false;
			try
			{
				if (err__updater_getdown > 0)
				{
					strDlTemp9 = localVars[(8)];
					strDlTemp8 = localVars[(7)];
					strDlTemp7 = localVars[(6)];
					strDlTemp6 = localVars[(5)];
					strDlTemp5 = localVars[(4)];
					strDlTemp4 = localVars[(3)];
					strDlTemp3 = localVars[(2)];
					strDlTemp2 = localVars[(1)];
					strDlTemp = localVars[(0)];
					// Checkpoint 1 failed (the download). Offer Retry or Cancel; 4 is
					// DialogResult.Retry. Retrying skips the Yes/No question and downloads again
					// with checkpoint 1 still armed.
					if (err__updater_getdown == 1)
					{
						err__updater_getdown = 0;
						strDlTemp4 = Convert.ToString((int)System.Windows.Forms.MessageBox.Show("Please make sure you are connected to the Internet, and then try again.", "Cannot download files", System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
						if (!LCompareEqual(strDlTemp4, "4"))
						{
							System.Windows.Forms.MessageBox.Show("The uppdate wasn't installed. It will try again when you restart the program.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
							intDlTemp =3;
							if (__updater_dzip != null && __updater_dzip is System.IDisposable)
							{
								((System.IDisposable)(__updater_dzip)).Dispose();
							}
							return "";
						}
						retrying = true;
						intDlTemp =1;
					}
					else if (err__updater_getdown == 2)
					{
						// Checkpoint 2 failed (the unzip): the downloaded file is deleted and
						// reported as corrupted through __emailer_softwaremessage.
						err__updater_getdown = 0;
						System.IO.File.Delete(strDlTemp);
						__emailer_softwaremessage(((strDlTemp3 = var__updater_temp[1]) == null ? "" : strDlTemp3) + " is reported as corrupted.");
						System.Windows.Forms.MessageBox.Show("The file that was downloaded is corrupted and has been reported to RenraDex. The program will continue after you push OK.", "Update Unsuccessful", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
						return "";
					}
					else if (err__updater_getdown == 3)
					{
						// Checkpoint 3 only returns.
						err__updater_getdown = 0;
						return "";
					}
				}
				if (!retrying)
				{
					strDlTemp4 = Convert.ToString((int)System.Windows.Forms.MessageBox.Show("Want to download and install this update?", "Downloader", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
					// 7 is DialogResult.No, so declining leaves without downloading.
					if (LCompareEqual(strDlTemp4, "7"))
					{
						return "";
					}
					intDlTemp =1;
				}
				// Only a path that resolves inside b4pdir is accepted; null stops the install
				// before any download.
				strDlTemp = __updater_localpath((strDlTemp2 = var__updater_temp[2]) == null ? "" : strDlTemp2);
				if (strDlTemp == null)
				{
					System.Windows.Forms.MessageBox.Show("The uppdate wasn't installed. It will try again when you restart the program.", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					return "";
				}
				__updater_files.Open("RenraDex.example", "<updater-user>", "<updater-password>");
				__updater_files.GetFile((strDlTemp6 = var__updater_temp[1]) == null ? "" : strDlTemp6, strDlTemp);
				__updater_files.Close();
				strDlTemp5 = var__updater_temp[1];
				strDlTemp9 = var__updater_temp[1];
				// Exact, case-sensitive test of the last three characters of the remote name
				// against "zip".
				if (Other.SubString(strDlTemp5 == null ? "" : strDlTemp5, (strDlTemp9 == null ? "" : strDlTemp9).Length - 3, 3) == "zip")
				{
					intDlTemp =2;
					if (htControls["__updater_dzip"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_dzip"]);
					}
					__updater_dzip = new dzZipLib.dzZipLib();
					htControls["__updater_dzip"] = __updater_dzip;
					CEnhancedObject.htShemotAzamim[__updater_dzip] = "__updater_dzip";
					strDlTemp3 = strDlTemp;
					strDlTemp8 = strDlTemp;
					// Unzips into the folder that holds the downloaded archive.
					__updater_dzip.UnZipFiles(__updater_pathonly(strDlTemp3), strDlTemp8);
				}
				System.Windows.Forms.MessageBox.Show("The update was installed successfully. To finish the update, the program must be restarted.", "Update!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				if (htControls["__updater_hw"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
				}
				__updater_hw = new System.Hardware();
				htControls["__updater_hw"] = __updater_hw;
				CEnhancedObject.htShemotAzamim[__updater_hw] = "__updater_hw";
				// The executable is scheduled five seconds ahead, leaving this instance time to
				// close.
				System.Hardware.RunAppAtTime(System.IO.Path.Combine(b4pdir, strDlTemp7 = var__updater_myappexe), (long)((double)new System.DateTime((long)((double)System.DateTime.Now.Ticks)).AddHours(0).AddMinutes(0).AddSeconds(5).Ticks));
				if (mainForm != null)
				{
					mainForm.Close();
				}
				else
				{
					CloseProgram();
				}
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__updater_getdown = intDlTemp;
					localVars = new string[] {(strDlTemp),
					(strDlTemp2),
					(strDlTemp3),
					(strDlTemp4),
					(strDlTemp5),
					(strDlTemp6),
					(strDlTemp7),
					(strDlTemp8),
					(strDlTemp9)};
					return __updater_getdown();
				}
				ShowError(ex, "__updater_getdown");
				return "";
			}
		}
		
		/// <summary>
		/// Resolves a relative path against b4pdir and returns the full path only if it stays
		/// inside b4pdir, otherwise null. GetFullPath folds ".." segments first, so "..\x.exe" is
		/// refused. The trailing separator on the prefix stops a sibling folder such as "C:\app2"
		/// from matching a base of "C:\app". A rooted argument replaces the base in Combine, and it
		/// too must lie inside. Any exception, such as illegal characters, also gives null.
		/// </summary>
		private string __updater_localpath(string var__updater_f)
		{
			try
			{
				string basePath = System.IO.Path.GetFullPath(b4pdir);
				string full = System.IO.Path.GetFullPath(System.IO.Path.Combine(basePath, var__updater_f));
				string prefix = basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + System.IO.Path.DirectorySeparatorChar;
				return full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) ? full : null;
			}
			catch (Exception)
			{
				return null;
			}
		}
		
		/// <summary>
		/// Reports an error text. It first sends an HTTP request carrying the encoded program name,
		/// the version and the encoded description. If that fails, the re-entry writes the three
		/// values to error.dat, overwriting it, and passes TrySendingErrorAgain.exe to RunAppAtTime
		/// for 20 seconds ahead.
		/// </summary>
		private string __emailer_softwaremessage(string var__emailer_m)
		{
			int intDlTemp =0;
			try
			{
				if (err__emailer_softwaremessage > 0)
				{
					if (err__emailer_softwaremessage == 1)
					{
						err__emailer_softwaremessage = 0;
					}
				}
				else
				{
					intDlTemp =1;
					if (htControls["__emailer_response"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
					}
					__emailer_response = new HTTP.WebResponse();
					htControls["__emailer_response"] = __emailer_response;
					CEnhancedObject.htShemotAzamim[__emailer_response] = "__emailer_response";
					if (htControls["__emailer_request"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
					}
					__emailer_request = new HTTP.WebRequest("http://renradex.example/cgi-bin/errorlog.exw?program=" + __emailer_encode(var__updater_myappname) + "&version=" + var__updater_pversion + "&desc=" + __emailer_encode(var__emailer_m));
					htControls["__emailer_request"] = __emailer_request;
					CEnhancedObject.htShemotAzamim[__emailer_request] = "__emailer_request";
					__emailer_response.Value = __emailer_request.GetResponse();
					__emailer_response.Close();
					return "";
				}
				// Reached only on re-entry, after the online report has failed.
				htStreams.Add("_emailer_c", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, "error.dat"), false, System.Text.Encoding.UTF8));
				((System.IO.StreamWriter)(htStreams["_emailer_c"])).WriteLine(var__updater_myappname);
				((System.IO.StreamWriter)(htStreams["_emailer_c"])).WriteLine(var__updater_pversion);
				((System.IO.StreamWriter)(htStreams["_emailer_c"])).WriteLine(var__emailer_m);
				if (htStreams.Contains("_emailer_c"))
				{
					((Dbasic.IStream)(htStreams["_emailer_c"])).Close();
					htStreams.Remove("_emailer_c");
					System.GC.Collect();
				}
				if (htControls["__updater_hw"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
				}
				__updater_hw = new System.Hardware();
				htControls["__updater_hw"] = __updater_hw;
				CEnhancedObject.htShemotAzamim[__updater_hw] = "__updater_hw";
				System.Hardware.RunAppAtTime(System.IO.Path.Combine(b4pdir, "TrySendingErrorAgain.exe"), (long)((double)new System.DateTime((long)((double)System.DateTime.Now.Ticks)).AddHours(0).AddMinutes(0).AddSeconds(20).Ticks));
				return "";
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__emailer_softwaremessage = intDlTemp;
					localVars = new string[] {};
					return __emailer_softwaremessage(var__emailer_m);
				}
				else
				{
					ShowError(ex, "__emailer_softwaremessage");
					return "";
				}
			}
		}
		
		private string __main_byenow()
		{
			try
			{
				if (mainForm != null)
				{
					mainForm.Close();
				}
				else
				{
					CloseProgram();
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_byenow");
				return "";
			}
		}
		
		/// <summary>
		/// Routes the single key "1", "2" or "3"; any other key, for example "4", plays unclear.wav
		/// and asks again.
		/// </summary>
		private string __main_number_of_players(string var__main_nop)
		{
			try
			{
				var__main_players = var__main_nop;
				if (LCompareEqual(var__main_players, "1"))
				{
					__main_player_one();
					return "";
				}
				if (LCompareEqual(var__main_players, "2"))
				{
					__main_players_two();
					return "";
				}
				if (LCompareEqual(var__main_players, "3"))
				{
					__main_three_players();
					return "";
				}
				__main_wrong();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_number_of_players");
				return "";
			}
		}
		
		/// <summary>
		/// The program pulled the sore tooth: the same teardown as __main_game_over, but it plays
		/// Ilost.wav.
		/// </summary>
		private string __main_pacgame_over()
		{
			try
			{
				if (htControls["__main_hk"] != null && htControls["__main_hk"] is System.IDisposable)
				{
					((System.IDisposable)(htControls["__main_hk"])).Dispose();
				}
				if (htControls["__main_desktop"] != null && htControls["__main_desktop"] is System.IDisposable)
				{
					((System.IDisposable)(htControls["__main_desktop"])).Dispose();
				}
				__main_speaker.stopSounds();
				__main_wv.PlaySync(b4pdir + @"\scream.wav");
				var__io_letters = "true";
				__io_inputline("play_again");
				Other.Sound(System.IO.Path.Combine(b4pdir, "Ilost.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_pacgame_over");
				return "";
			}
		}
		
		/// <summary>
		/// Opens the directions question first, then plays a sound that matches the answer about
		/// the program joining. "yes" makes three players with the program as player 3, and "no"
		/// keeps two. Any other answer plays nothing but still moves on to the directions question.
		/// </summary>
		private string __main_player2pac(string var__main_p)
		{
			try
			{
				__io_inputline("directions_yes_no");
				if (LCompareEqual(var__main_p, "yes"))
				{
					var__main_players = "3";
					var__main_pac = var__main_players;
					Other.Sound(System.IO.Path.Combine(b4pdir, "PACplays.wav"));
				}
				else if (LCompareEqual(var__main_p, "no"))
				{
					Other.Sound(System.IO.Path.Combine(b4pdir, "nopac.wav"));
				}
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_player2pac");
				return "";
			}
		}
		
		/// <summary>
		/// Titles and shows the io form. If the marker file named by f is missing from b4pdir, it
		/// creates the file empty and shows the update reminder, so the reminder appears once per
		/// marker file.
		/// </summary>
		private string __io_show(string var__io_t, string var__io_f)
		{
			try
			{
				((Dbasic.EnhancedControls.CEnhancedForm)(htControls["__io_form1"])).Text = var__io_t;
				((Dbasic.EnhancedControls.CEnhancedForm)(htControls["__io_form1"])).show();
				if (!System.IO.File.Exists(System.IO.Path.Combine(b4pdir, var__io_f)))
				{
					htStreams.Add("_io_c", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, var__io_f), false, System.Text.Encoding.UTF8));
					if (htStreams.Contains("_io_c"))
					{
						((Dbasic.IStream)(htStreams["_io_c"])).Close();
						htStreams.Remove("_io_c");
						System.GC.Collect();
					}
					System.Windows.Forms.MessageBox.Show("Remember, the easiest way to keep all RenraDex titles up-to-date is to connect your unit to the Internet before running the program. There is also a " + '"' + "Check for Updates" + '"' + " option in the Program Options menu.", "Reminder", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_show");
				return "";
			}
		}
		
		/// <summary>
		/// "yes" starts over with the same players and program seat: new key watchers, turn 1, all
		/// teeth intact, a new sore tooth and holes reset. Any other answer says goodbye and
		/// closes.
		/// </summary>
		private string __main_play_again(string var__main_again)
		{
			string soreTooth = "";
			string tooth = "";
			double lastTooth, toothNumber;
			try
			{
				if (LCompareEqual(var__main_again, "yes"))
				{
					if (!(cPPC.ToLower(cul) == "true"))
					{
						if (htControls["__main_desktop"] != null)
						{
							CEnhancedObject.htShemotAzamim.Remove(htControls["__main_desktop"]);
						}
						htControls["__main_desktop"] = new ControlEvents.ControlEvents((System.Windows.Forms.Control)CEnhancedObject.GetControlStringOrRef("main","io.first"));
						CEnhancedObject.htShemotAzamim[htControls["__main_desktop"]] = "__main_desktop";
						CEnhancedObject.AddEventsForUnknownControls(htControls["__main_desktop"], "__main_desktop");
					}
					if (htControls["__main_hk"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__main_hk"]);
					}
					htControls["__main_hk"] = new System.HardKeys((System.Windows.Forms.Form)CEnhancedObject.GetControlStringOrRef("main","io.form1"),true,false,true);
					CEnhancedObject.htShemotAzamim[htControls["__main_hk"]] = "__main_hk";
					CEnhancedObject.AddEventsForUnknownControls(htControls["__main_hk"], "__main_hk");
					var__main_turn = "1";
					tooth = "0";
					lastTooth = 14;
					toothNumber = Convert.ToDouble(tooth, cul);
					while (toothNumber <= lastTooth)
					{
						var__main_teeth[(int)(tooth == "" ? 0 : Convert.ToDouble(tooth, cul))] = "1";
						tooth = ((toothNumber = toothNumber + 1)).ToString(cul);
					}
					soreTooth = rnd.Next(0, 15).ToString(cul);
					var__main_teeth[(int)(soreTooth == "" ? 0 : Convert.ToDouble(soreTooth, cul))] = "2";
					var__main_holes = "0";
					__main_game_start();
					return "";
				}
				__io_inputline("byeNow");
				Other.Sound(System.IO.Path.Combine(b4pdir, "nothanks.wav"));
				if (mainForm != null)
				{
					mainForm.Close();
				}
				else
				{
					CloseProgram();
				}
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_play_again");
				return "";
			}
		}
		
		/// <summary>
		/// Unrecognised player count: asks again, this time as a line.
		/// </summary>
		private string __main_wrong()
		{
			try
			{
				__io_inputline("number_of_players");
				Other.Sound(System.IO.Path.Combine(b4pdir, "unclear.wav"));
				return "";
			}
			catch(Exception ex)
			{
				ShowError(ex, "__main_wrong");
				return "";
			}
		}
		
		/// <summary>
		/// Checks for an update. It validates the updater settings, shows any announcement unless
		/// the check came from the menu, and fetches the update list over FTP into b4pdir. It reads
		/// the list, deletes it and compares the list's version with var__updater_pversion. Returns
		/// "true" when an update was offered, "false" when there is none or the list could not be
		/// fetched, and "" after a configuration error.
		/// </summary>
		private string __updater_check()
		{
			string strDlTemp = "";
			string strDlTemp2 = "";
			string strDlTemp3 = "";
			string strDlTemp4 = "";
			int intDlTemp =0;
			bool skipAnnouncement = false;
			try
			{
				if (err__updater_check > 0)
				{
					strDlTemp4 = localVars[(3)];
					strDlTemp3 = localVars[(2)];
					strDlTemp2 = localVars[(1)];
					strDlTemp = localVars[(0)];
					if (err__updater_check == 1)
					{
						err__updater_check = 0;
						skipAnnouncement = true;
					}
					else if (err__updater_check == 2)
					{
						err__updater_check = 0;
						return "false";
					}
				}
				// All four updater settings must be non-empty, or the program closes. The test is
				// skipped on re-entry, where it has already passed.
				if (!skipAnnouncement && (LCompareEqual(var__updater_upd, "") || LCompareEqual(var__updater_myappname, "") || LCompareEqual(var__updater_myappexe, "") || LCompareEqual(var__updater_pversion, "")))
				{
					System.Windows.Forms.MessageBox.Show("Please fill out variables upd, MyAppExe, MyAppName, and pversion.", "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					if (mainForm != null)
					{
						mainForm.Close();
					}
					else
					{
						CloseProgram();
					}
					return "";
				}
				// Announcement fetch. A failure here re-enters at checkpoint 1, which skips
				// straight to the update check.
				if (!skipAnnouncement && !(var__updater_onlycheck.ToLower(cul) == "true"))
				{
					intDlTemp =1;
					if (htControls["__emailer_response"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
					}
					__emailer_response = new HTTP.WebResponse();
					htControls["__emailer_response"] = __emailer_response;
					CEnhancedObject.htShemotAzamim[__emailer_response] = "__emailer_response";
					if (htControls["__emailer_request"] != null)
					{
						CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
					}
					__emailer_request = new HTTP.WebRequest("http://RenraDex.example/cgi-bin/anymessages.exw");
					htControls["__emailer_request"] = __emailer_request;
					CEnhancedObject.htShemotAzamim[__emailer_request] = "__emailer_request";
					__emailer_response.Value = __emailer_request.GetResponse();
					strDlTemp4 = __emailer_response.GetString();
					__emailer_response.Close();
					if (!LCompareEqual(strDlTemp4, "none"))
					{
						System.Windows.Forms.MessageBox.Show(strDlTemp4, "THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
					}
				}
				// Checkpoint 2: a failure while fetching or reading the list makes the check
				// return "false".
				intDlTemp =2;
				if (htControls["__updater_files"] != null)
				{
					CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_files"]);
				}
				__updater_files = new FTP.FTP();
				htControls["__updater_files"] = __updater_files;
				CEnhancedObject.htShemotAzamim[__updater_files] = "__updater_files";
				__updater_files.Open("RenraDex.example", "<updater-user>", "<updater-password>");
				__updater_files.GetFile(var__updater_upd, System.IO.Path.Combine(b4pdir, var__updater_upd));
				__updater_files.Close();
				htStreams.Add("_updater_c", new Dbasic.CStreamReader(System.IO.Path.Combine(b4pdir, var__updater_upd), System.Text.Encoding.ASCII));
				strDlTemp4 = ((System.IO.StreamReader)(htStreams["_updater_c"])).ReadToEnd();
				if (htStreams.Contains("_updater_c"))
				{
					((Dbasic.IStream)(htStreams["_updater_c"])).Close();
					htStreams.Remove("_updater_c");
					System.GC.Collect();
				}
				System.IO.File.Delete(System.IO.Path.Combine(b4pdir, var__updater_upd));
				// Splits at every \r and \n character; see var__updater_temp for how this maps to
				// lines.
				var__updater_temp = strDlTemp4.Split("\r\n".ToCharArray());
				// Any version text different from var__updater_pversion counts as an update, so
				// "1.1" or "0.9" against "1.0" both prompt. Yes (6) shows the notes first; No goes
				// straight to the download question.
				if (!CompareEqual(var__updater_pversion, (strDlTemp2 = var__updater_temp[0]) == null ? "" : strDlTemp2))
				{
					strDlTemp = Convert.ToString((int)System.Windows.Forms.MessageBox.Show(var__updater_myappname + " version " + ((strDlTemp3 = var__updater_temp[0]) == null ? "" : strDlTemp3) + " is now available! Would you like to read the changes and enhancements?", "Updater", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)).ToString(cul);
					if (LCompareEqual(strDlTemp, "6"))
					{
						__updater_showfeatures();
					}
					else
					{
						__updater_getdown();
					}
					return "true";
				}
				else
				{
					return "false";
				}
			}
			catch (Exception ex)
			{
				if (intDlTemp > 0)
				{
					lastError = ex;
					err__updater_check = intDlTemp;
					localVars = new string[] {(strDlTemp),
					(strDlTemp2),
					(strDlTemp3),
					(strDlTemp4)};
					return __updater_check();
				}
				else
				{
					ShowError(ex, "__updater_check");
					return "";
				}
			}
		}
		
		/// <summary>
		/// Shows status text t in a label and logs it. If i is not "0" and c is not empty, it runs
		/// main.&lt;c&gt; after i seconds through the io timer. The first call fills label1 and
		/// enables it; since label1 then stays enabled, later calls fill label2 and hide label1.
		/// </summary>
		private string __io_displaystatus(string var__io_t, string var__io_i, string var__io_c)
		{
			try
			{
				htStreams.Add("_io_c", new Dbasic.CStreamWriter(System.IO.Path.Combine(b4pdir, b4pdir + @"\displayed.txt"), true, System.Text.Encoding.ASCII));
				((System.IO.StreamWriter)(htStreams["_io_c"])).WriteLine(var__io_t);
				if (htStreams.Contains("_io_c"))
				{
					((Dbasic.IStream)(htStreams["_io_c"])).Close();
					htStreams.Remove("_io_c");
					System.GC.Collect();
				}
				if (((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Enabled)
				{
					((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Enabled = true;
					((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Visible = true;
					((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Text = var__io_t;
					((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Visible = false;
					((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Enabled = true;
					((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Focus();
					// A zero delay or an empty callback name shows the text without scheduling
					// anything.
					if (LCompareEqual(var__io_i, "0") || LCompareEqual(var__io_c, ""))
					{
						return "";
					}
					((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Interval = (int)((var__io_i == "" ? 0 : Convert.ToDouble(var__io_i, cul)) * 1000);
					var__io_cls1 = var__io_c;
					((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Enabled = true;
					return "";
				}
				((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Enabled = true;
				((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Visible = true;
				((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Text = var__io_t;
				((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Visible = false;
				((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label2"])).Enabled = false;
				((Dbasic.EnhancedControls.CEnhancedLabel)(htControls["__io_label1"])).Focus();
				if (LCompareEqual(var__io_i, "0") || LCompareEqual(var__io_c, ""))
				{
					return "";
				}
				var__io_cls1 = var__io_c;
				((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Interval = (int)((var__io_i == "" ? 0 : Convert.ToDouble(var__io_i, cul)) * 1000);
				((Dbasic.EnhancedControls.CEnhancedTimer)(htControls["__io_go"])).Enabled = true;
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_displaystatus");
				return "";
			}
		}
		
		private string __io_sendmessage_click()
		{
			try
			{
				__emailer_writemessage();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__io_sendmessage_click");
				return "";
			}
		}
		
		/// <summary>
		/// Advances the turn, wrapping after the last player: with players at "3", turn "2" becomes
		/// "3" and "3" becomes "1".
		/// </summary>
		private string __main_turn_it()
		{
			try
			{
				if (CompareEqual(var__main_turn, var__main_players))
				{
					var__main_turn = "1";
				}
				else
				{
					var__main_turn = ((var__main_turn == "" ? 0 : Convert.ToDouble(var__main_turn, cul)) + 1).ToString(cul);
				}
				__main_turn_play();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__main_turn_it");
				return "";
			}
		}
		
		/// <summary>
		/// Clears the close guard first, so the emailer form's close handler lets the close go
		/// ahead.
		/// </summary>
		private string __emailer_cancelmessage_click()
		{
			try
			{
				var__emailer_cm = "false";
				__emailer_form1.close();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__emailer_cancelmessage_click");
				return "";
			}
		}
		
		private string __updater_closefeatures_click()
		{
			try
			{
				__updater_features.close();
				return "";
			}
			catch (Exception ex)
			{
				ShowError(ex, "__updater_closefeatures_click");
				return "";
			}
		}
		
		/// <summary>
		/// Registers every sub under its name, using the delegate type for its number of arguments,
		/// and builds the emailer and updater forms. Hashtable.Add throws on a duplicate key, so
		/// this must run only once, and before _globals, which resizes these controls.
		/// </summary>
		private void initialize()
		{
			htSubs.Add("__updater_closefeatures_click",new del0(__updater_closefeatures_click));
			htSubs.Add("__emailer_cancelmessage_click",new del0(__emailer_cancelmessage_click));
			htSubs.Add("__main_turn_it",new del0(__main_turn_it));
			htSubs.Add("__io_sendmessage_click",new del0(__io_sendmessage_click));
			htSubs.Add("__io_displaystatus",new del3(__io_displaystatus));
			htSubs.Add("__updater_check",new del0(__updater_check));
			htSubs.Add("__main_wrong",new del0(__main_wrong));
			htSubs.Add("__main_play_again",new del1(__main_play_again));
			htSubs.Add("__io_show",new del2(__io_show));
			htSubs.Add("__main_player2pac",new del1(__main_player2pac));
			htSubs.Add("__main_pacgame_over",new del0(__main_pacgame_over));
			htSubs.Add("__main_number_of_players",new del1(__main_number_of_players));
			htSubs.Add("__main_byenow",new del0(__main_byenow));
			htSubs.Add("__emailer_softwaremessage",new del1(__emailer_softwaremessage));
			htSubs.Add("__updater_getdown",new del0(__updater_getdown));
			htSubs.Add("__main_directions_yes_no",new del1(__main_directions_yes_no));
			htSubs.Add("__main_directions",new del0(__main_directions));
			htSubs.Add("__emailer_form1_close",new del0(__emailer_form1_close));
			htSubs.Add("__io_go_tick",new del0(__io_go_tick));
			htSubs.Add("__updater_showfeatures",new del0(__updater_showfeatures));
			htSubs.Add("__main_players_two",new del0(__main_players_two));
			htSubs.Add("__main_presses",new del1(__main_presses));
			htSubs.Add("__io_printwithnotime",new del1(__io_printwithnotime));
			htSubs.Add("__io_closeprogram_click",new del0(__io_closeprogram_click));
			htSubs.Add("__main_lfltr",new del0(__main_lfltr));
			htSubs.Add("__main_closemainprogram",new del0(__main_closemainprogram));
			htSubs.Add("__emailer_textbox2_keypress",new del1(__emailer_textbox2_keypress));
			htSubs.Add("__updater_featurese_gotfocus",new del0(__updater_featurese_gotfocus));
			htSubs.Add("__updater_features_close",new del0(__updater_features_close));
			htSubs.Add("__main_game_over",new del0(__main_game_over));
			htSubs.Add("__io_checkforupdates_click",new del0(__io_checkforupdates_click));
			htSubs.Add("__emailer_textbox1_keypress",new del1(__emailer_textbox1_keypress));
			htSubs.Add("__io_wantspeech",new del0(__io_wantspeech));
			htSubs.Add("__main_turn_play",new del0(__main_turn_play));
			htSubs.Add("__emailer_writemessage",new del0(__emailer_writemessage));
			htSubs.Add("__updater_anyannouncements",new del0(__updater_anyannouncements));
			htSubs.Add("__main_nothing",new del0(__main_nothing));
			htSubs.Add("__main_three_players",new del0(__main_three_players));
			htSubs.Add("__io_printandtime",new del3(__io_printandtime));
			htSubs.Add("__updater_updates_keypress",new del1(__updater_updates_keypress));
			htSubs.Add("__io_speechsettings",new del1(__io_speechsettings));
			htSubs.Add("__updater_pathonly",new del1(__updater_pathonly));
			htSubs.Add("__main_make_hole",new del0(__main_make_hole));
			htSubs.Add("__main_hk_hardkeypressed",new del0(__main_hk_hardkeypressed));
			htSubs.Add("__main_how_many",new del0(__main_how_many));
			htSubs.Add("__io_inputcharacter",new del1(__io_inputcharacter));
			htSubs.Add("__io_form1_close",new del0(__io_form1_close));
			htSubs.Add("__io_checkforannouncements_click",new del0(__io_checkforannouncements_click));
			htSubs.Add("__main_game_begin",new del0(__main_game_begin));
			htSubs.Add("__main_game_win",new del0(__main_game_win));
			htSubs.Add("__main_pac_play",new del0(__main_pac_play));
			htSubs.Add("__emailer_encode",new del1(__emailer_encode));
			htSubs.Add("__main_player_one",new del0(__main_player_one));
			htSubs.Add("__main_desktop_keydown",new del0(__main_desktop_keydown));
			htSubs.Add("__emailer_emailere_gotfocus",new del0(__emailer_emailere_gotfocus));
			htSubs.Add("__emailer_sendthemessage_click",new del0(__emailer_sendthemessage_click));
			htSubs.Add("__io_thisform_gotfocus",new del0(__io_thisform_gotfocus));
			htSubs.Add("__main_app_start",new del0(__main_app_start));
			htSubs.Add("__io_donereading",new del1(__io_donereading));
			htSubs.Add("__io_mykey",new del1(__io_mykey));
			htSubs.Add("__main_game_start",new del0(__main_game_start));
			htSubs.Add("__io_inputline",new del1(__io_inputline));
			htSubs.Add("__main_prestart",new del1(__main_prestart));
			htSubs.Add("__io_nextsub",new del0(__io_nextsub));
			screenX = 238;
			screenY = 268;
			__emailer_form1 = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__emailer_form1.name = "__emailer_form1";
			__emailer_form1.Text = "Form1";
			__emailer_form1.BackColor = System.Drawing.Color.FromArgb(-2894893);
			// Paints the form's graphics surface in its back colour.
			__emailer_form1.graphics.FillRectangle(new System.Drawing.SolidBrush(__emailer_form1.BackColor), 0, 0, __emailer_form1.Width, __emailer_form1.Height);
			__emailer_form1.AddEvents();
			htControls.Add("__emailer_form1",__emailer_form1);
			__emailer_textbox2 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__emailer_textbox2.name = "__emailer_textbox2";
			__emailer_textbox2.Left = 95;
			__emailer_textbox2.Top = 95;
			__emailer_textbox2.Width = 75;
			__emailer_textbox2.Text = "TextBox2";
			__emailer_textbox2.BackColor = System.Drawing.Color.FromArgb(-1);
			__emailer_textbox2.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__emailer_textbox2.Enabled = true;
			__emailer_textbox2.Visible = true;
			__emailer_textbox2.Height = 21;
			__emailer_textbox2.Font = new System.Drawing.Font(__emailer_textbox2.Font.Name,9F,__emailer_textbox2.Font.Style);
			__emailer_textbox2.multiline = false;
			__emailer_textbox2.AddEvents();
			__emailer_form1.Controls.Add(__emailer_textbox2);
			htControls.Add("__emailer_textbox2",__emailer_textbox2);
			__emailer_textbox1 = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__emailer_textbox1.name = "__emailer_textbox1";
			__emailer_textbox1.Left = 95;
			__emailer_textbox1.Top = 95;
			__emailer_textbox1.Width = 75;
			__emailer_textbox1.Text = "TextBox1";
			__emailer_textbox1.BackColor = System.Drawing.Color.FromArgb(-1);
			__emailer_textbox1.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__emailer_textbox1.Enabled = true;
			__emailer_textbox1.Visible = true;
			__emailer_textbox1.Height = 21;
			__emailer_textbox1.Font = new System.Drawing.Font(__emailer_textbox1.Font.Name,9F,__emailer_textbox1.Font.Style);
			__emailer_textbox1.multiline = false;
			__emailer_textbox1.AddEvents();
			__emailer_form1.Controls.Add(__emailer_textbox1);
			htControls.Add("__emailer_textbox1",__emailer_textbox1);
			__emailer_cancelmessage = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__emailer_cancelmessage.name = "__emailer_cancelmessage";
			__emailer_cancelmessage.Text = "Cancel";
			__emailer_cancelmessage.Enabled = true;
			__emailer_cancelmessage.Checked = false;
			__emailer_cancelmessage.AddToObject("__emailer_form1");
			__emailer_cancelmessage.AddEvents();
			htControls.Add("__emailer_cancelmessage",__emailer_cancelmessage);
			__emailer_sendthemessage = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__emailer_sendthemessage.name = "__emailer_sendthemessage";
			__emailer_sendthemessage.Text = "Send";
			__emailer_sendthemessage.Enabled = true;
			__emailer_sendthemessage.Checked = false;
			__emailer_sendthemessage.AddToObject("__emailer_form1");
			__emailer_sendthemessage.AddEvents();
			htControls.Add("__emailer_sendthemessage",__emailer_sendthemessage);
			__updater_features = new Dbasic.EnhancedControls.CEnhancedForm(this);
			__updater_features.name = "__updater_features";
			__updater_features.Text = "Addendum";
			__updater_features.BackColor = System.Drawing.Color.FromArgb(-2894893);
			__updater_features.graphics.FillRectangle(new System.Drawing.SolidBrush(__updater_features.BackColor), 0, 0, __updater_features.Width, __updater_features.Height);
			__updater_features.AddEvents();
			htControls.Add("__updater_features",__updater_features);
			__updater_updates = new Dbasic.EnhancedControls.CEnhancedTextBox(this);
			__updater_updates.name = "__updater_updates";
			__updater_updates.Left = 40;
			__updater_updates.Top = 40;
			__updater_updates.Width = 300;
			__updater_updates.Text = "";
			__updater_updates.BackColor = System.Drawing.Color.FromArgb(-1);
			__updater_updates.ForeColor = System.Drawing.Color.FromArgb(-16777216);
			__updater_updates.Enabled = true;
			__updater_updates.Visible = true;
			__updater_updates.Height = 21;
			__updater_updates.Font = new System.Drawing.Font(__updater_updates.Font.Name,9F,__updater_updates.Font.Style);
			__updater_updates.multiline = true;
			__updater_updates.AddEvents();
			__updater_features.Controls.Add(__updater_updates);
			htControls.Add("__updater_updates",__updater_updates);
			__updater_closefeatures = new Dbasic.EnhancedControls.CEnhancedMenu(this);
			__updater_closefeatures.name = "__updater_closefeatures";
			__updater_closefeatures.Text = "Close Addendum";
			__updater_closefeatures.Enabled = true;
			__updater_closefeatures.Checked = false;
			__updater_closefeatures.AddToObject("__updater_features");
			__updater_closefeatures.AddEvents();
			htControls.Add("__updater_closefeatures",__updater_closefeatures);
		}
		
		/// <summary>
		/// Delegate shapes for subs taking none to three string arguments; htSubs values are cast
		/// to the shape matching each call.
		/// </summary>
		public delegate string del0();
		
		public delegate string del1(string a);
		
		public delegate string del2(string a, string b);
		
		public delegate string del3(string a, string b, string c);
	}
}
