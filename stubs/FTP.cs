// Replacement for the FTP library: download and upload of single files, on System.Net.FtpWebRequest.
using System.Net;

namespace FTP
{
	public class FTP
	{
		private string host;

		private NetworkCredential credentials;

		public void Open(string host, string user, string password)
		{
			this.host = host;
			credentials = new NetworkCredential(user, password);
		}

		private WebClient Client()
		{
			WebClient client = new WebClient();
			client.Credentials = credentials;
			return client;
		}

		public void GetFile(string remote, string local)
		{
			using (WebClient client = Client())
			{
				client.DownloadFile("ftp://" + host + "/" + remote, local);
			}
		}

		public void PutFile(string local, string remote)
		{
			using (WebClient client = Client())
			{
				client.UploadFile("ftp://" + host + "/" + remote, local);
			}
		}

		public void Close()
		{
			credentials = null;
		}
	}
}
