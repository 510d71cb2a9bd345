using System;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Xml.Serialization;
using System.Text.RegularExpressions;

namespace org.fentetix.cmcf.aum.utilities
{
	/// <summary>
	/// This Class provides a data structure to store the version number of an application. 
	/// A complete version number for an application is of the format M.m.b.p where M, m, b
	/// and p represent the file's major version, minor version, build number and patch level
	/// respectively.
	/// </summary>
	[Serializable()]
	public class ApplicationVersion : System.IComparable
	{
		/// <summary>
		/// The setters are public, so callers must not change this shared instance.
		/// </summary>
		public readonly static ApplicationVersion NULL_VERSION = new ApplicationVersion(0, 0, 0, 0);
		
		//the various parts of the FileVersionInfo.
		private int myFileMajorPart =0;
		private int myFileMinorPart = 0;
		private int myFileBuildPart = 0;
		private int myFilePrivatePart = 0;

		
		/// <summary>Constructor - This constructor creates an instance of ApplicationVersion, but
		/// does not initialize any of the version numbers.</summary>
		public ApplicationVersion()
		{
		}

		/// <summary>
		/// Constructor - This constructor creates an instance of ApplicationVersion given a 
		/// version number string of the form M[.m[.b[.p]]] where M, m, b and p represent
		/// the file's major version, minor version, build number and patch level respectively.
		/// Note that not only does this constructor assume that the string is properly formatted,
		/// it also assumes that none of major, minor, build and patch will be interchanged.
		/// For example 4.2.25 is inherently different and better than 4.2.3, which would be
		/// better than 2.1.35 (even though 2.1.35 and 4.2.3 have the same sum of elements).
		/// </summary>
		/// <param name="versionNumber">string containing version number of form M.m.b.p.</param>
		public ApplicationVersion (string versionNumber)
		{
			//do not instantize it if we have an empty string
			if(versionNumber.Trim() == string.Empty) 
				return;

			// Group 3 keeps one capture per ".n" repetition, in order. The anchors reject
			// surrounding spaces, so " 1.2" throws ArgumentException. A blank string has already
			// returned with every part left at 0.
			Regex regex = new Regex(@"^(\d+)(\.(\d+))*$"); 
			Match m = regex.Match(versionNumber);
			if (!m.Success) 
				throw new ArgumentException("Bad version number string passed to ApplicationVersion constructor.");
			myFileMajorPart = int.Parse(m.Groups[1].Value);
			if(m.Groups.Count != 4)
				return;

			//now iterate on the three remaining numbers.
			if(m.Groups[3].Captures.Count >=3){
				myFileMinorPart = int.Parse(m.Groups[3].Captures[0].Value);
				myFileBuildPart = int.Parse(m.Groups[3].Captures[1].Value);
				myFilePrivatePart = int.Parse(m.Groups[3].Captures[2].Value);
			}
			else if(m.Groups[3].Captures.Count == 2){
				myFileMinorPart = int.Parse(m.Groups[3].Captures[0].Value);
				myFileBuildPart = int.Parse(m.Groups[3].Captures[1].Value);
			}
			else if(m.Groups[3].Captures.Count == 1)
				myFileMinorPart = int.Parse(m.Groups[3].Captures[0].Value);

		}


		/// <summary>
		/// Constructor - This constructor uses the specified FileVersionInfo to initialize 
		/// all private variables.
		/// </summary>
		/// <param name="versionInfo">FileVersionInfo taken from an executible, such as in
		/// Assembly.GetExecutingAssembly</param>
		public ApplicationVersion(FileVersionInfo versionInfo)
		{
			myFileMajorPart = versionInfo.FileMajorPart;
			myFileMinorPart = versionInfo.FileMinorPart;
			myFileBuildPart = versionInfo.FileBuildPart;
			myFilePrivatePart = versionInfo.FilePrivatePart;
		}

		public ApplicationVersion(int fileMajorPart, int fileMinorPart, int fileBuildPart, int filePrivatePart)
		{
			myFileMajorPart = fileMajorPart;
			myFileMinorPart = fileMinorPart;
			myFileBuildPart = fileBuildPart;
			myFilePrivatePart = filePrivatePart;
		}

		/// <summary>Property - Get/Set the "Major Version" of the application.</summary>
		[XmlAttribute("major")] public int FileMajorPart
		{
			// "major" is the XML attribute name, so renaming it stops existing XML from
			// deserializing.
			set{ myFileMajorPart = value;}
			get{ return myFileMajorPart;}
		}

		/// <summary>Property - Get/Set the "Minor Version" of the application.</summary>
		[XmlAttribute("minor")] public int FileMinorPart
		{
			set{ myFileMinorPart = value;}
			get{ return myFileMinorPart;}
		}
		
		/// <summary>Property - Get/Set the "Build Number" of the application.</summary>
		[XmlAttribute("build")] public int FileBuildPart
		{
			set{ myFileBuildPart = value;}
			get{ return myFileBuildPart;}
		}

		/// <summary>Property - Get/Set the "Patch Level" of the application.</summary>
		[XmlAttribute("private")] public int FilePrivatePart
		{
			set{	myFilePrivatePart = value;	}
			get{	return myFilePrivatePart;	}
		}

		
		/// <summary>method - Convert this object to a string of the form M.m.b.p where
		/// M, m, b and p represent the file's major version, minor version, build number
		/// and patch level respectively.</summary>
		/// <returns>string version of this object's file version information.</returns>
		public override string ToString()
		{
			StringBuilder tempSB = new StringBuilder();
			tempSB.Append(myFileMajorPart);
			tempSB.Append('.');
			tempSB.Append(myFileMinorPart);
			tempSB.Append('.');
			tempSB.Append(myFileBuildPart);
			tempSB.Append('.');
			tempSB.Append(myFilePrivatePart);
			return tempSB.ToString();
		}
		
		/// <summary>
		/// The type must match exactly, so a subclass instance never equals an ApplicationVersion.
		/// </summary>
		public override bool Equals(object o) 
		{
			if(o == null)
				return false;
			else if(o.GetType() != typeof(ApplicationVersion))
				return false;
			
			ApplicationVersion other = (ApplicationVersion) o;
			return other.FileMajorPart == myFileMajorPart && other.FileMinorPart == myFileMinorPart
				&& other.FileBuildPart == myFileBuildPart && other.FilePrivatePart == myFilePrivatePart;
		
		}

		public static Boolean operator ==( ApplicationVersion a, ApplicationVersion b ) 
		{
			// The casts to object prevent this operator from calling itself.
			if((object)a == null && (object) b==null)
				return true;
			else if ((object)a == null || (object)b == null)
				return false;
			else
				return a.Equals(b);
		}

		public static Boolean operator !=( ApplicationVersion a, ApplicationVersion b ) 
		{ 
			return !(a == b); 
		}

		/// <summary>
		/// Parts are compared from major down, so 4.2.3 &lt; 4.2.25 because 3 &lt; 25. Unlike ==, a
		/// null argument throws.
		/// </summary>
		public static bool operator <( ApplicationVersion a, ApplicationVersion b )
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

		public static bool operator <=( ApplicationVersion a, ApplicationVersion b )
		{
			return (a == b || a < b);
		}

		public static bool operator >( ApplicationVersion a, ApplicationVersion b )
		{
			// Defined as neither equal nor less, so it depends on < staying a strict total order.
			return (!(a == b) && !(a < b));
		}

		public static bool operator >=( ApplicationVersion a, ApplicationVersion b )
		{
			return (a == b || a > b);
		}
		public override int GetHashCode()
		{
			// Plus binds tighter than shift, so this computes Major << (16 + minor + build) << (16
			// + private). Equal versions still give equal hashes because only the four parts are
			// read.
			return this.FileMajorPart << 16 + this.FileMinorPart + this.FileBuildPart << 16 + this.FilePrivatePart;
		}

		#region IComparable Members

		
		public int CompareTo(object obj)
		{
			// Null or any other type sorts before this instance rather than throwing.
			if((obj as ApplicationVersion) ==null)
				return 1;
			else if(this.Equals(obj))
				return 0;
			else if(this<(ApplicationVersion)obj)
				return -1;
			else 
				return 1;
		}

		#endregion

		public static ApplicationVersion GetCurrentApplicationVersion()
		{
			// GetEntryAssembly returns null under an unmanaged host, so the fallback reads the
			// version of this library instead.
			Assembly thisExe = System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly();
			System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(thisExe.Location);
			return new ApplicationVersion(versionInfo);
		}
	}
}
