// Replacement for the HTTP library: a GET request and its response, on System.Net.HttpWebRequest.
using System.IO;

namespace HTTP
{
	public class WebRequest
	{
		private string url;

		public WebRequest(string url)
		{
			this.url = url;
		}

		public object GetResponse()
		{
			return System.Net.WebRequest.Create(url).GetResponse();
		}
	}

	public class WebResponse
	{
		public object Value;

		public string GetString()
		{
			using (StreamReader reader = new StreamReader(((System.Net.WebResponse)Value).GetResponseStream()))
			{
				return reader.ReadToEnd();
			}
		}

		public void Close()
		{
			((System.Net.WebResponse)Value).Close();
		}
	}
}
