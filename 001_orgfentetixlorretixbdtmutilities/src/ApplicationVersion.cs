using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using org.fentetix.lorretix.bdtm.utilities;

namespace org.fentetix.lorretix.bdtm.utilities
{
	/// <summary>
	/// Stores version information about an application.
	/// </summary>
	[Serializable]
	public class ApplicationVersion : IComparable
    {

		#region Class Vars
		/// <summary>
		/// All four parts default to zero, so a default-constructed version or one built from an
		/// empty string equals NULL_VERSION.
		/// </summary>
		private int myFileMajorPart = 0;
		private int myFileMinorPart = 0;
		private int myFileBuildPart = 0;
		private int myFilePrivatePart = 0;
		#endregion
        /// <summary>
        /// A Null Version
        /// </summary>
        public static readonly ApplicationVersion NULL_VERSION = new ApplicationVersion(0, 0, 0, 0);

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public ApplicationVersion()
		{
		}

		/// <summary>
		/// Contructor taking a version number string
		/// </summary>
		/// <param name="versionNumber"></param>
		public ApplicationVersion(String versionNumber)
		{
			// A null argument throws here. An empty or all-blank string leaves every part zero. A
			// non-blank string is matched untrimmed, so " 1.2" fails the pattern below.
			if(versionNumber.Trim() == string.Empty)
			{
				return;
			}
			// Group 3 sits inside a repeated group, so it keeps one capture for each dotted number
			// after the first. For "4.7.2", Groups[1] is "4" and Groups[3].Captures holds "7" and
			// "2".
			Regex mask =
				new Regex(@"^(\d+)(\.(\d+))*$");
			Match match = mask.Match(versionNumber);
			if(!match.Success)
			{
				throw new ArgumentException("Bad version number string passed to ApplicationVersion constructor.");
			}
			// int.Parse throws OverflowException for a part above int.MaxValue, because the
			// pattern only limits which characters are allowed.
			myFileMajorPart = int.Parse(match.Groups[1].Value);
			if(match.Groups.Count != 4)
			{
				return;
			}
			if(match.Groups[3].Captures.Count >= 3)
			{
				myFileMinorPart = int.Parse(match.Groups[3].Captures[0].Value);
				myFileBuildPart = int.Parse(match.Groups[3].Captures[1].Value);
				myFilePrivatePart = int.Parse(match.Groups[3].Captures[2].Value);
			} else if(match.Groups[3].Captures.Count == 2)
			{
				myFileMinorPart = int.Parse(match.Groups[3].Captures[0].Value);
				myFileBuildPart = int.Parse(match.Groups[3].Captures[1].Value);
			} else if (match.Groups[3].Captures.Count == 1)
			{
				myFileMinorPart = int.Parse(match.Groups[3].Captures[0].Value);
			}
		}

		/// <summary>
		/// Constructor taking FileVersionInfo as created by FileInfo.GetVersionInfo;
		/// </summary>
		/// <param name="versionInfo"></param>
		public ApplicationVersion(FileVersionInfo versionInfo)
		{
			myFileMajorPart = versionInfo.FileMajorPart;
			myFileMinorPart = versionInfo.FileMinorPart;
			myFileBuildPart = versionInfo.FileBuildPart;
			myFilePrivatePart = versionInfo.FilePrivatePart;
		}

		/// <summary>
		/// Constructor taking numeric parts.
		/// </summary>
		/// <param name="fileMajorPart"></param>
		/// <param name="fileMinorPart"></param>
		/// <param name="fileBuildPart"></param>
		/// <param name="filePrivatePart"></param>
		public ApplicationVersion(int fileMajorPart, int fileMinorPart, int fileBuildPart, int filePrivatePart)
		{
			this.myFileMajorPart = fileMajorPart;
			this.myFileMinorPart = fileMinorPart;
			this.myFileBuildPart = fileBuildPart;
			this.myFilePrivatePart = filePrivatePart;
		}
		#endregion
        #region Accessors/Mutators
        /// <summary>
        /// File Major Part
        /// </summary>
        [XmlAttribute("major")]
		public int FileMajorPart
		{
			get
			{
				return myFileMajorPart;
			}

			set
			{
				myFileMajorPart = value;
			}
		}

		/// <summary>
		/// File Minor Part
		/// </summary>
		[XmlAttribute("minor")]
		public int FileMinorPart
		{
			get
			{
				return myFileMinorPart;
			}

			set
			{
				myFileMinorPart = value;
			}
		}

		/// <summary>
		/// File Build Part
		/// </summary>
		[XmlAttribute("build")]
		public int FileBuildPart
		{
			get
			{
				return myFileBuildPart;
			}

			set
			{
				myFileBuildPart = value;
			}
        }

        /// <summary>
        /// File Private Part
        /// </summary>
        [XmlAttribute("private")]
		public int FilePrivatePart
		{
			get
			{
				return myFilePrivatePart;
			}

			set
			{
				myFilePrivatePart = value;
			} 
		}
		#endregion
		#region Class Methods

		/// <summary>
		/// Returns the full version string, i.e. "1.0.0.0"
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder version = new StringBuilder();
			version.Append(myFileMajorPart);
			version.Append('.');
			version.Append(myFileMinorPart);
			version.Append('.');
			version.Append(myFileBuildPart);
			version.Append('.');
			version.Append(myFilePrivatePart);
			return version.ToString();
		}

		/// <summary>
		/// Allows comparision to other objects.
		/// </summary>
		/// <param name="o">the object to compair</param>
		/// <returns>true if object is equal</returns>
		public override bool Equals(object o)
		{
			if(o == null)
				return false;
			// Exact type match, so an instance of a subclass never equals an ApplicationVersion,
			// even with identical parts.
			if(o.GetType() != typeof(ApplicationVersion))
				return false;

			ApplicationVersion other = (ApplicationVersion)o;

			return (other.FileMajorPart == myFileMajorPart &&
				other.FileMinorPart == myFileMinorPart &&
				other.FileBuildPart == myFileBuildPart &&
				other.FilePrivatePart == myFilePrivatePart);
		}


		/// <summary>
		/// Compairs two versions.
		/// </summary>
		/// <param name="a">Left hand argument</param>
		/// <param name="b">Right hand argument</param>
		/// <returns>true if a is equal b.</returns>
		public static bool operator==(ApplicationVersion a, ApplicationVersion b)
		{
			// Casts to object so the null checks compare references instead of calling this
			// operator again.
			if(((object)a) == null && ((object)b) == null)
				return true;
			if(((object)a) == null || ((object) b) == null)
				return false;
			return a.Equals(b);
		}


		/// <summary>
		/// Compairs two versions.
		/// </summary>
		/// <param name="a">Left hand argument</param>
		/// <param name="b">Right hand argument</param>
		/// <returns>true if a is not equal b.</returns>
		public static bool operator!=(ApplicationVersion a, ApplicationVersion b)
		{
			return !(a==b);
		}


		/// <summary>
		/// Compairs two versions.
		/// </summary>
		/// <param name="a">Left hand argument</param>
		/// <param name="b">Right hand argument</param>
		/// <returns>true if a is less than b.</returns>
		public static bool operator<(ApplicationVersion a, ApplicationVersion b)
		{
			if(a.FileMajorPart != b.FileMajorPart)
				return a.FileMajorPart < b.FileMajorPart;
			if(a.FileMinorPart != b.FileMinorPart)
				return a.FileMinorPart < b.FileMinorPart;
			if(a.FileBuildPart != b.FileBuildPart)
				return a.FileBuildPart < b.FileBuildPart;
			if(a.FilePrivatePart != b.FilePrivatePart)
				return a.FilePrivatePart < b.FilePrivatePart;
			return false;
		}
                
        /// <summary>
        /// Compairs two versions.
        /// </summary>
        /// <param name="a">Left hand argument</param>
        /// <param name="b">Right hand argument</param>
        /// <returns>true if a is less than or equal b.</returns>
        public static bool operator<=(ApplicationVersion a, ApplicationVersion b)
		{
			return ((a==b) || (a<b));
		}

		
		/// <summary>
		/// Compairs two versions.
		/// </summary>
		/// <param name="a">Left hand argument</param>
		/// <param name="b">Right hand argument</param>
		/// <returns>true if a is greater than b.</returns>
		public static bool operator>(ApplicationVersion a, ApplicationVersion b)
		{
			// Greater is derived as neither equal nor less, which keeps it consistent with == and
			// <.
			return ! ((a==b) || (a<b));
		}


		/// <summary>
		/// Compairs two versions.
		/// </summary>
		/// <param name="a">Left hand argument</param>
		/// <param name="b">Right hand argument</param>
		/// <returns>true if a is greater than or equal b.</returns>
		public static bool operator>=(ApplicationVersion a, ApplicationVersion b)
		{
			return ((a==b) || (a>b));
		}

        /// <summary>
        /// Returns a hash code for the object.
        /// </summary>
        /// <returns>the hashcode.</returns>
        public override int GetHashCode()
		{
			return (this.FileMajorPart << 16 + this.FileMinorPart + this.FileBuildPart << 16 + this.FilePrivatePart);
		}


		/// <summary>
		/// Compairs two versions.
		/// </summary>
		/// <param name="obj">The other argument.</param>
		/// <returns>0 if equal, -1 if this is less than obj, otherwise 1.</returns>
		public int CompareTo(object obj)
		{
			// Null or any object that is not an ApplicationVersion sorts before this instance, so
			// the result is 1 for them.
			if(((obj as ApplicationVersion) == null))
				return 1;
			if(Equals(obj))
				return 0;
			if(this < (ApplicationVersion) obj)
				return -1;
			return 1;
		}

		/// <summary>
		/// Retrieves the version informatin for this application from its FileVerionsInfos.
		/// </summary>
		/// <returns></returns>
		public static ApplicationVersion GetCurrentApplicationVersion()
		{
			// GetEntryAssembly returns null when the process was not started from a managed
			// executable. In that case the fallback reports the file version of this library's own
			// assembly.
			Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
			FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
			return new ApplicationVersion(versionInfo);
		}
		#endregion
	}
}
