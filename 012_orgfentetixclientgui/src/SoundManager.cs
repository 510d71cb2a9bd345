/*
 * Plays sounds for named program events, first from the user's configured sound file and otherwise
 * from defaults listed in an XML data file. Every Play method is static and passes an event name
 * to PlaySound, which reads the user setting, picks a file and hands its path to SoundPlayer.
 * PlaySound logs any exception instead of throwing it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using log4net;
using org.fentetix.client.common;
using org.fentetix.client.gui;
using org.fentetix.cmcf;

namespace org.fentetix.client.gui
{  
	/// <summary>
	/// Responsible for playing sounds stored within the application.
	/// </summary>
	public class SoundManager
	{
		#region Private Member Variables
        private const string ERROR_SOUND_FILE = "Error.wav";
        private static readonly ILog myLog = LogManager.GetLogger (MethodBase.GetCurrentMethod ().DeclaringType);
        private static SoundManager myInstance = null;
		#endregion
		
		#region Constructors
		private SoundManager()
		{}
		#endregion
		
		#region Public Methods
		public static SoundManager GetInstance()
		{
			if (myInstance == null)
			{
				myInstance = new SoundManager();
			}
			return myInstance;
		}

        public const string AUDIBLE_PROGRAM_EVENTS_FILE = "ProgramEvents.xml";
        public static void PlayNewIncidentSound()
		{
			if (SoundManager.IncidentSoundSelected)
			{
				PlaySound("New_Incident", false);
			}
		}        

		/// <summary>
		/// playDefault skips the user's choice and goes straight to the XML default.
		/// </summary>
		public static void PlaySound (string programEvent, bool playDefault)
		{
			try
			{
				FileInfo soundFile = null;
				
                // Spaces become underscores, so "New Incident" and "New_Incident" use the same
                // config key and XML event name.
                programEvent = programEvent.Replace (" ", "_");
                string tmpFile = Config.ReadConfigInfo("sound", programEvent, SettingType.User);
                tmpFile = Config.ParseToString(programEvent, tmpFile, string.Empty, SettingType.User);
				
				// ToUpper makes the check case-insensitive, so "no_sound" also silences the event.
				if (tmpFile.ToUpper() == "NO_SOUND") 
				{
					return;
				}

                soundFile = new FileInfo (Path.Combine (ClientConfig.UserSoundFilesLocation, tmpFile));
		
				// Falls back when asked to, or when no user file is set, or when the set file is
				// missing from the user sound folder.
				if(playDefault || tmpFile == String.Empty || !(soundFile.Exists))
				{	
					XmlDocument doc = new XmlDocument();
                    doc.Load (Path.Combine (Config.DataFilesLocation, AUDIBLE_PROGRAM_EVENTS_FILE));
					string path = "//group/event[@eventName='" + programEvent + "']";
					XmlNode node = doc.SelectSingleNode(path);
					// If no event matches, tmpFile keeps the user's value, and that name is then
					// looked for in the default folder.
					if (node != null)
					{
						tmpFile = node.Attributes["defaultSoundFile"].Value;
					}
					
					soundFile = new FileInfo (Path.Combine (ClientConfig.DefaultSoundFilesLocation, tmpFile));
					if(tmpFile != String.Empty && (soundFile.Exists))
					{
						SoundPlayer.PlaySound (Path.Combine (ClientConfig.DefaultSoundFilesLocation, tmpFile));
					}
					else
					{
						myLog.Error ("Sound can not be found.");
						// The error sound plays instead whenever no default file can be found.
						SoundPlayer.PlaySound (Path.Combine (ClientConfig.DefaultSoundFilesLocation, ERROR_SOUND_FILE));
					}
				}	
				else
				{
					SoundPlayer.PlaySound (Path.Combine (ClientConfig.UserSoundFilesLocation, tmpFile));	
				}	
			}
			catch (Exception ex)
			{
				myLog.Error ("PlaySound failed.", ex);
			}
		}

		public static void PlayQueryResponseSound()
		{
			PlaySound("Query_Return", false);	
		}   
     
		public static void PlayQueryHitSound()
		{
			PlaySound("Hit", false);
		}
		 
		public static void PlayOneToOneMessageReceivedSound()
		{
			PlaySound ("Message", false);
		} 

		public static void PlayGroupChatMessageReceivedSound()
		{				
			PlaySound ("Message", false);				
		}
			
		public static void PlayIncidenChatMessageReceivedSound()
		{
			PlaySound ("Message", false);
		}	
		#endregion
		
		/// <summary>
		/// Only PlayNewIncidentSound checks this flag; it is true unless changed.
		/// </summary>
		public static bool IncidentSoundSelected = true;
	}
}
