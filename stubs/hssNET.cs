// Replacement for the hssNET sound library: sounds played on numbered channels, on System.Media.SoundPlayer.
using System.Collections.Generic;
using System.Media;
using System.Threading;

namespace hssNET
{
	public class Speaker
	{
		private List<Playback> channels = new List<Playback>();

		public void open(uint rate, uint bits, bool stereo, uint buffer, uint channelCount)
		{
		}

		public int playSound(string sound)
		{
			channels.Add(new Playback(sound));
			return channels.Count - 1;
		}

		public Playback channel(int number)
		{
			return channels[number];
		}

		public void stopSounds()
		{
			foreach (Playback playback in channels)
			{
				playback.Stop();
			}
			channels.Clear();
		}

		public void close()
		{
			stopSounds();
		}
	}

	// A sound playing on a channel.
	public class Playback
	{
		private SoundPlayer player;

		private ManualResetEvent stopped = new ManualResetEvent(false);

		internal Playback(string file)
		{
			player = new SoundPlayer(file);
			player.Play();
		}

		// Repeats until stopped; the pause keeps a device that plays at once (the null output here) from spinning.
		internal void Loop()
		{
			Thread thread = new Thread(delegate() { while (!stopped.WaitOne(250)) player.PlaySync(); });
			thread.IsBackground = true;
			thread.Start();
		}

		internal void Stop()
		{
			stopped.Set();
			player.Stop();
		}
	}

	public class Sound
	{
		private string file;

		public void load(string file)
		{
			this.file = file;
		}

		public string Value()
		{
			return file;
		}
	}

	public class Channel1
	{
		public Playback Value;

		public bool LoopChannel
		{
			set
			{
				if (value) Value.Loop();
			}
		}
	}
}
