using System;
using System.Text;
using System.Security.Cryptography;

namespace org.fentetix.lorretix.bdtm.utilities
{
	public enum HashingAlgorithms
	{
		Default = 0,
		SHA1= 1,
		SHA256 = 2,
		SHA384 = 3,
		SHA512 = 4,
		MD5 = 5
	}


	public class StringFormatting
	{

		private static string  guidString = Guid.NewGuid().ToString();

		//converts a size into squished notation
		public static string formatSize(double size)
		{
			if(size<1000)
			{
				return (size).ToString("F0") + " B";
			}
			else if(size <1000000)
			{
				return (size/1024).ToString("F1") + " KB";
			}
			else if(size <1000000000)
			{
				return (size/1048576).ToString("F2") + " MB";
			}
			else if(size <1000000000000)
			{
				return (size/1073741824).ToString("F2") + " GB";
			}
			else
			{
				return (size/1099511627776).ToString("F2") + " TB";
			}
		}

		//converts a speed into squished notation, Note this makes 
		//the assumption that speed is in B/s
		public static string formatSpeed(double speed)
		{
			if(speed<1000)
			{
				return (speed).ToString("F0") + " B/Sec";
			}
			else if(speed <1000000)
			{
				return (speed/1024).ToString("F2") + " kB/Sec";
			}
			else if(speed <1000000000)
			{
				return (speed/1048576).ToString("F2") + " MB/Sec";
			}
			else if(speed <1000000000000)
			{
				return (speed/1073741824).ToString("F2") + " GB/Sec";
			}
			else
			{
				return (speed/1099511627776).ToString("F2") + " TB/Sec";
			}
		}

		//converts a speed into squished notation, Note this makes 
		//the assumption that speed is in b/s
		public static string formatSpeedBits(double speed)
		{
			if(speed<1000)
			{
				return (speed).ToString("F0") + " b/Sec";
			}
			else if(speed <1000000)
			{
				return (speed/1024).ToString("F2") + " kb/Sec";
			}
			else if(speed <1000000000)
			{
				return (speed/1048576).ToString("F2") + " Mb/Sec";
			}
			else if(speed <1000000000000)
			{
				return (speed/1073741824).ToString("F2") + " Gb/Sec";
			}
			else
			{
				return (speed/1099511627776).ToString("F2") + " Tb/Sec";
			}
		}

		//formats a timespan into a nice squishy notation.
		public static string formatInterval(TimeSpan time)
		{
			StringBuilder timeString = new StringBuilder();
			if(time.Days!=0)
			{
				timeString.Append(string.Format("{0} day", time.Days));
				if(time.Days>1)
				{
					timeString.Append("s");
				}
				timeString.Append(" ");
				timeString.Append(time.Hours + " hr ");
				timeString.Append(time.Minutes + " min");
			}
			else if(time.Hours!=0)
			{
				timeString.Append(time.Hours + " hr ");
				timeString.Append(time.Minutes + " min ");
				timeString.Append(time.Seconds + " sec");
			}
			else if(time.Minutes!=0)
			{
				timeString.Append(time.Minutes + " min ");
				timeString.Append(time.Seconds + " sec");
			}
			else
			{
				timeString.Append(time.Seconds + " sec");
			}
			return timeString.ToString();
		}





		public static string escapeWhitespace(String text)
		{
			string newText = text.Replace("\\","\\\\").Replace("\n","\\n").
				Replace("\t","\\t").Replace("\r","\\r");
			return newText;
		}


		public static string unescapeWhitespace(string text)
		{
			string newText = text.Replace(@"\\",guidString).Replace(@"\t","\t").
				Replace(@"\n","\n").Replace(@"\r","\r").Replace(guidString,@"\");
			return newText;
		}

		public static string URLCombine(String URL, String path)
		{
			URL = URL.Trim();
			path = path.Replace('\\','/').Trim();
			if(URL.Length!=0 && URL[URL.Length-1] == '/' && path.Length!=0 && path[0]== '/')
			{
				return URL.Substring(0,URL.Length-1)+path;
			}
			else if(URL.Length!=0 && URL[URL.Length-1] != '/' && path.Length!=0 && path[0]== '/')
			{
				return URL+path;
			}
			else if(URL.Length!=0 && URL[URL.Length-1] == '/' && path.Length!=0 && path[0]!= '/')
			{
				return URL+path;
			}
			else 
			{
				return URL+"/"+path;
			}
		}

		/// <summary>
		/// This function returns an "up-one-directory" version of the given URL
		/// </summary>
		/// <param name="URL">The starting URL</param>
		/// <returns>an "up-one-directory" version of the given URL</returns>
		public static string URLParent(string URL)
		{
			//first, find where "//" is
			int n = URL.IndexOf("//");
			//find the last "/"
			int k = URL.LastIndexOf('/');
			//test to see if we are going to split to far ie. we have
			// http://<stuff>, we want to preserve the 
			// "//"
			if(n != -1 && n+1 == k)
			{
				return URL;
			}
			
			if(k < URL.Length - 1)
			{
				return URL.Substring(0,k);
			}
			else
			{
				string url = 
					URL.Substring(0,k);
				//find the last "/"
				k = url.LastIndexOf('/');
				//test to see if we are going to split to far ie. we have
				// http://<stuff>, we want to preserve the 
				// "//"
				if(n+1 == k)
				{
					return URL;
				}
				return url.Substring(0,k);
			}		

	}

	}
}
