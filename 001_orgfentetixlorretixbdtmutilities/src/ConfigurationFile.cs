using System;
using System.IO;
using System.Reflection;
using log4net;

namespace org.fentetix.lorretix.bdtm.utilities
{
	/// <summary>
	/// This is a kind of nasty base class that handles loading and storing configuration data.  Just make
	/// your configuration object inherit off of this and define public properties or fields which need to
	/// be saved/loaded.
	/// </summary>
	public class ConfigurationFile
	{
		#region Class Variables
		private static readonly ILog myLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
        /// Default extension to go for configuration files
        /// </summary>
		public static readonly string DEFAULT_EXTENSION = ".conf";

		/// <summary>
		/// Set through changeFileName, which stores the full path.
		/// </summary>
		private string myConfFileName = null;
		#endregion
		#region Constructors		         
		/// <summary>
		/// Default constructor, loads nothing.
		/// </summary>
		public ConfigurationFile()
		{
			
		}
		/// <summary>
		/// Constructor loads a configuration file called {filePath}, or
		/// {Executing_Assembly_Directory}/{classname}.conf if no path is given.
		/// </summary>
		/// <param name="filePath"></param>
		public ConfigurationFile(String filePath)
		{
			// A null or empty path selects a file named after the runtime type, next to the entry
			// assembly. A subclass AppSettings whose executable is in C:\app reads
			// C:\app\AppSettings.conf.
			if((filePath == String.Empty) || (filePath == null))
			{
				// Look in same directory as executing assembly.

				string entryAssemblyPath; 
				// if we're being called from a DLL, the entry assembly can be null, so we need to use
				// getexecutingassembly
				if(Assembly.GetEntryAssembly() != null)
				{
					entryAssemblyPath = Assembly.GetEntryAssembly().Location;
				}
				else
				{
					entryAssemblyPath = Assembly.GetExecutingAssembly().Location;
				}
				FileInfo execInfo = new FileInfo(entryAssemblyPath);
				string execPath = execInfo.DirectoryName;
				changeFileName(Path.Combine(execPath,this.GetType().Name + DEFAULT_EXTENSION));
			}
			else
			{
				changeFileName(filePath);
			}
			
			// Load failures are logged, not thrown, so the object keeps its initial values. Only a
			// missing parent directory throws, from changeFileName.
			loadConfFile();
		}

		/// <summary>
		/// Copy constructor is dumb.
		/// </summary>
		/// <param name="initialConfig"></param>
		public ConfigurationFile(ConfigurationFile initialConfig)
		{
			// Copies the file name only. No values are copied and nothing is loaded.
			myConfFileName = initialConfig.myConfFileName;
		}

		#endregion
		#region Functions

		/// <summary>
		/// Loads the current configuration file.
		/// </summary>
		private void loadConfFile()
		{
			try
			{
				myLog.Debug("Loading " + this.GetType().Name + " configuration object from " + myConfFileName);
				// Deserialization builds a second instance of the runtime type and runs its
				// parameterless constructor. That constructor must not load a file itself, or
				// loading would recurse.
				ConfigurationFile loadedConf = 
					(ConfigurationFile) Serializer.DeSerializeObj(myConfFileName , this.GetType() , SerializationMethod.AsXML);
				
				// foreach item is loaded conf, load into this conf
				Type loadedType = loadedConf.GetType();
				// GetMembers with no binding flags returns public members only, so private state
				// such as the file name is never overwritten.
				MemberInfo[] members =  loadedType.GetMembers();

				for(int i = 0 ; i<members.Length; i ++)
				{
					MemberInfo info = members[i];
					// put into member
					try
					{
						// Members that cannot be set, such as read-only properties, throw
						// ArgumentException and are skipped with an info message. Any other
						// failure is logged as a warning, and the remaining members are still
						// copied.
						if(info.MemberType == MemberTypes.Field)
						{
							object data = ((FieldInfo) info).GetValue(loadedConf);
							loadedType.GetField(info.Name).SetValue(this, data);
						} 
						else if(info.MemberType == MemberTypes.Property)
						{
							object data = ((PropertyInfo) info).GetValue(loadedConf, null);
							loadedType.GetProperty(info.Name).SetValue(this, data, null);
						}
					} 
					catch(ArgumentException ae)
					{
						myLog.Info("  Skipping configuration field " + info.Name + ": " + ae.Message);
					}
					catch(Exception e)
					{
						myLog.Warn("Error setting configuration member " + info.Name + ". " + 
							e.GetType().Name + ": " + e.Message);
					}
				}

				myLog.Debug("Done loading configuration file.");
			}
			catch(FileNotFoundException )
			{
				// A missing file is not treated as an error, and the object keeps its defaults.
				myLog.Warn("Failed to find configuration file at " + myConfFileName);
			}
			catch(Exception e)
			{
				myLog.Error("Unexpected error in loading configuration file.  " + e.GetType().Name + ": " + e.Message);
			}

		}

		/// <summary>
		/// Saves the current contents of the configuration object to the current configuration file.
		/// </summary>
		public void save()
		{
			try
			{
				myLog.Debug("Saving " + this.GetType().Name + " configuration object to " + myConfFileName);
				// Failures are logged only, so callers get no indication that the file was not
				// written.
				Serializer.SerializeObj(this , myConfFileName , SerializationMethod.AsXML);
				myLog.Debug("Done.");
			}			
			catch(Exception e)
			{
				myLog.Error("Unexpected error in saving configuration file.  " + e.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>
		/// Changes the filename used to store this configuration file.
		/// </summary>
		/// <param name="confFileName"></param>
		public void changeFileName(string confFileName)
		{
			FileInfo confFile = new FileInfo(confFileName);
			// Only the parent directory has to exist; the file itself may be missing.
			if(!confFile.Directory.Exists)
				throw new FileNotFoundException("Could not find parent directory for given config file " + confFileName);
			myConfFileName = confFile.FullName;
			myLog.Debug("Set " + this.GetType().Name + " configuration object filename to " + myConfFileName);
		}
		
		/// <summary>
		/// Returns the filename used to store this configuration file.
		/// </summary>
		/// <returns></returns>
		public string getFileName()
		{
			return myConfFileName;			
		}
		
		/// <summary>
		/// Recursively prints all configuration contents to console
		/// </summary>
		public void printContents()
		{
			recursivePrint(this , string.Empty);
		}

		/// <summary>
		/// Recursive print.
		/// </summary>
		/// <param name="contents"></param>
		/// <param name="indent"></param>
		public void recursivePrint(Object contents , string indent)
		{
			Type contentsType = contents.GetType();
			MemberInfo[] members = contentsType.GetMembers();
			for(int i = 0 ; i < members.Length ; i ++)
			{
				MemberInfo info = members[i];
				if(info.MemberType == MemberTypes.Field)
				{
					Console.Write(indent + info.Name + " = ");
					Object subContents = ((FieldInfo) info).GetValue(contents);
					if(subContents == null)
					{
						Console.WriteLine("<null>");
					}
					else
					{
						Console.Write(subContents);
						Console.WriteLine(" (" + subContents.GetType().Name + ")");
						// Strings, numbers, enums, dates and collections are printed as values.
						// Any other object is expanded member by member, one indent level deeper.
						if((subContents.GetType().Name == "String") ||
							(subContents.GetType().IsPrimitive) || (subContents.GetType().IsEnum) || (subContents is DateTime) ||
							(subContents.GetType().Name == "Decimal") ||
							(subContents.GetType().Name == "Single") ||
							(subContents.GetType().Name == "Double") ||
							(subContents.GetType().Name == "Int16") ||
							(subContents.GetType().Name == "Int32") ||
							(subContents.GetType().Name == "Int64") ||
							(subContents.GetType().Name == "Byte") ||
							(subContents.GetType().Name == "Char") ||
							(subContents is System.Collections.ICollection) ||
							(subContents is System.Collections.IList) ||
							(subContents as System.Collections.IDictionary != null))
						{// don't recurse
						}
						else
						{
							Console.WriteLine(indent + "{");
							recursivePrint(subContents , indent + "  ");
							Console.WriteLine(indent + "}");
						}
					}
				}
				else if(info.MemberType == MemberTypes.Property)
				{
					Console.Write(info.Name + " = ");
					Object subContents = ((PropertyInfo) info).GetValue(contents, null);
					Console.Write(subContents);
					if(subContents == null)
					{
						Console.WriteLine("<null>");
					}
					else
					{
						Console.WriteLine(" (" + subContents.GetType().Name + ")");
						if((subContents.GetType().Name == "String") ||
							(subContents.GetType().IsPrimitive) || (subContents.GetType().IsEnum) || (subContents is DateTime) ||
							(subContents.GetType().Name == "Decimal") ||
							(subContents.GetType().Name == "Single") ||
							(subContents.GetType().Name == "Double") ||
							(subContents.GetType().Name == "Int16") ||
							(subContents.GetType().Name == "Int32") ||
							(subContents.GetType().Name == "Int64") ||
							(subContents.GetType().Name == "Byte") ||
							(subContents.GetType().Name == "Char") ||
							(subContents is System.Collections.ICollection) ||
							(subContents is System.Collections.IList) ||
							(subContents as System.Collections.IDictionary != null))
						{// don't recurse
						}
						else
						{
							Console.WriteLine(indent + "{");
							recursivePrint(subContents , indent + "  ");
							Console.WriteLine(indent + "}");
						}
					}
				}
			}
		}
		#endregion
	}
}
