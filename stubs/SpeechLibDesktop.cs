// Replacement for the SpeechLibDesktop library: speech through Debian's espeak-ng.
using System.Collections.Generic;
using System.Diagnostics;

namespace SpeechLibDesktop
{
	public class SpeechLibDesktop
	{
		private List<string[]> voices = new List<string[]>();

		public int Voice;

		public int SpeechRate;

		public SpeechLibDesktop()
		{
			// The voices for English, the language of the program's texts, less mbrola voices (mb/) and variants (!v/).
			string[] lines = Run("--voices=en").StandardOutput.ReadToEnd().Split('\n');
			for (int i = 1; i < lines.Length; i++)
			{
				string[] columns = lines[i].Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (columns.Length >= 5 && !columns[4].StartsWith("mb/") && !columns[4].StartsWith("!v/")) voices.Add(new string[] { columns[1], columns[3] });
			}
		}

		public int Voices
		{
			get { return voices.Count; }
		}

		public string VoiceName(int index)
		{
			return voices[index][1];
		}

		// The rate runs from -10 to 10; 0 is espeak-ng's default of 175 words a minute.
		public void SaySync(string text)
		{
			Run("-v " + voices[Voice][0] + " -s " + (175 + 9 * SpeechRate) + " \"" + text.Replace("\"", "'") + "\"").WaitForExit();
		}

		private static Process Run(string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo("espeak-ng", arguments);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			return Process.Start(info);
		}
	}
}
