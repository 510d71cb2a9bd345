using System;
using System.Net;
using System.Web.Services.Protocols;
using System.Windows.Forms;

namespace org.fentetix.cmcf
{
	/// <summary>Helpers for the client's web-service calls.</summary>
	public static class Util
	{
		private static readonly CookieContainer myCookies = new CookieContainer();

		/// <summary>
		/// Points a web-service proxy at the web-services server of the current connection
		/// profile (a host, or host:port), shares the session's cookies with it, and lets a
		/// call last as long as a work item may.
		/// </summary>
		/// <param name="svc">The proxy, before its first call.</param>
		public static void FixUpWebSvc(SoapHttpClientProtocol svc)
		{
			string server = CMCFManager.GetInstance().CMM.WebServicesServerIp;
			if (!string.IsNullOrEmpty(server))
			{
				UriBuilder url = new UriBuilder(string.IsNullOrEmpty(svc.Url) ? "http://localhost/" : svc.Url);
				string[] hostAndPort = server.Split(':');
				url.Host = hostAndPort[0];
				if (hostAndPort.Length > 1)
				{
					url.Port = int.Parse(hostAndPort[1]);
				}
				svc.Url = url.Uri.ToString();
			}
			svc.CookieContainer = myCookies;
			svc.Timeout         = (int)Math.Min(int.MaxValue, CMCFManager.GetInstance().WorkItemQueue.Timeout);
		}

		/// <summary>Shows the user a message of the given kind with its title.</summary>
		public static void DisplayMessage(string title, string message, WindowsMessageBoxType type)
		{
			MessageBox.Show(message, title, MessageBoxButtons.OK,
				type == WindowsMessageBoxType.InformationMessage ? MessageBoxIcon.Information : MessageBoxIcon.None);
		}
	}

	/// <summary>The kinds of message Util.DisplayMessage shows.</summary>
	public enum WindowsMessageBoxType
	{
		InformationMessage
	}
}
