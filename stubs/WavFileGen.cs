// Replacement for the WavFileGen library: plays a wav file and waits, on System.Media.SoundPlayer.
using System.Media;

namespace WavFileGen
{
	public class WavFileGen
	{
		public void PlaySync(string file)
		{
			using (SoundPlayer player = new SoundPlayer(file))
			{
				player.PlaySync();
			}
		}
	}
}
