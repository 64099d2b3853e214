// Stands in for the device's HTTP library (HTTP.WebRequest, HTTP.WebResponse), on System.Net.
using System.IO;

namespace HTTP {
	public class WebRequest {
		private System.Net.WebRequest request;
		// A URL that is not one throws here, as System.Net does.
		public WebRequest(string url)
		{
			request = System.Net.WebRequest.Create(url);
		}
		public System.Net.WebResponse GetResponse()
		{
			return request.GetResponse();
		}
	}
	public class WebResponse {
		public System.Net.WebResponse Value;
		public Stream GetStream()
		{
			return Value.GetResponseStream();
		}
		public void Close()
		{
			Value.Close();
		}
	}
}
