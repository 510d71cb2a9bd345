/*
 * Reads a URL's ContentLength with one WebRequest under default proxy settings, closing the
 * response before returning the length.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace org.fentetix.lorretix.aum.utilities {
	public class WebTools
	{
		private WebTools() {}
		
		
		public static long httpGetSize( string URL ) {			
			Uri uri = new Uri( URL );
			WebRequest fileReq = WebRequest.Create( uri );

			WebResponse fileResp = fileReq.GetResponse();
			long contentLength = fileResp.ContentLength;

			fileResp.Close();
			
			return contentLength;
		}
	
	}
}
