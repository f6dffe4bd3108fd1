// Replacement for the dzZipLib library: unpacks a zip file, on System.IO.Compression.
using System.IO;
using System.IO.Compression;

namespace dzZipLib
{
	public class dzZipLib
	{
		public void UnZipFiles(string folder, string zipFile)
		{
			using (ZipArchive archive = ZipFile.OpenRead(zipFile))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					string path = Path.Combine(folder, entry.FullName);
					if (entry.Name == "")
					{
						Directory.CreateDirectory(path);
						continue;
					}
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					entry.ExtractToFile(path, true);
				}
			}
		}
	}
}
