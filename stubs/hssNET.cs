// Replacement for the hssNET sound library: sounds played on numbered channels, on System.Media.SoundPlayer.
using System.Collections.Generic;
using System.Media;

namespace hssNET
{
	public class Speaker
	{
		private List<SoundPlayer> channels = new List<SoundPlayer>();

		public void open(uint rate, uint bits, bool stereo, uint buffer, uint channelCount)
		{
		}

		public int playSound(string sound)
		{
			SoundPlayer player = new SoundPlayer(sound);
			player.Play();
			channels.Add(player);
			return channels.Count - 1;
		}

		public SoundPlayer channel(int number)
		{
			return channels[number];
		}

		public void stopSounds()
		{
			foreach (SoundPlayer player in channels)
			{
				player.Stop();
			}
			channels.Clear();
		}

		public void close()
		{
			stopSounds();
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
		public SoundPlayer Value;

		public bool LoopChannel
		{
			set
			{
				if (value) Value.PlayLooping();
			}
		}
	}
}
