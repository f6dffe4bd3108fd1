/*
 * Small runtime helpers used by the generated program: mapping control names to their stored keys,
 * playing a sound, taking substrings, and the stream and interface types the controls and files
 * share.
 */
using System;

namespace Dbasic
{
	public class Other
	{
		public Other(b4p main)
		{
		}

		// "first" in module "io" is "_io_first"; a dotted name such as "main.presses" carries its own module.
		public static string FixRuntimeControlName(string name, string module)
		{
			int dot = name.IndexOf('.');
			if (dot < 0)
			{
				return "_" + module + "_" + name;
			}
			// Only the first dot splits the name, so "a.b.c" gives "_a_b.c".
			return "_" + name.Substring(0, dot) + "_" + name.Substring(dot + 1);
		}

		public void Sound(string file)
		{
			// Play returns at once and plays on another thread; the player is not kept.
			new System.Media.SoundPlayer(file).Play();
		}

		public string SubString(string s, int start, int count)
		{
			// The arguments go straight to String.Substring, so a start or count past the end
			// throws ArgumentOutOfRangeException.
			return s.Substring(start, count);
		}
	}

	public class CHtControls : System.Collections.Hashtable
	{
	}

	public class CCompareNumbers
	{
	}

	public interface IStream
	{
		void Close();
	}

	public class CStreamWriter : System.IO.StreamWriter, IStream
	{
		public CStreamWriter(string path, bool append, System.Text.Encoding encoding) : base(path, append, encoding)
		{
		}
	}

	public class CStreamReader : System.IO.StreamReader, IStream
	{
		public CStreamReader(string path, System.Text.Encoding encoding) : base(path, encoding)
		{
		}
	}

	public interface IText
	{
		string Text { get; set; }
	}

	public interface IEnhancedControl
	{
		/// <summary>
		/// Hooks the event named eventName to the sub named subName while the program runs;
		/// CEnhancedTextBox keeps key press for itself.
		/// </summary>
		void AddRunTimeEvent(string eventName, string subName);
	}
}
