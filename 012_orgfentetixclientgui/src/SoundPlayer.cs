using System;
using System.IO;
using System.Reflection;
using log4net;

namespace org.fentetix.client.gui
{
    /// <summary>
    /// Plays the program's sound files (.wav) on the sound device without waiting for them.
    /// A file that can't be played is logged. Under Mono on a machine without a sound device
    /// (no /dev/snd) nothing is played: there System.Media.SoundPlayer never ends a sound, each
    /// keeping a processor busy and the program from exiting.
    /// </summary>
    public static class SoundPlayer
    {
        #region Private Member Variables
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static readonly bool myHasSoundDevice = Environment.OSVersion.Platform != PlatformID.Unix || Directory.Exists("/dev/snd");
        private static string myLastSoundFile;
        #endregion

        #region Properties
        /// <summary>The file played last (or loaded to be, where there is no sound device), or null.</summary>
        public static string LastSoundFile
        {
            get { return myLastSoundFile; }
        }
        #endregion

        #region Public Methods
        public static void PlaySound(string soundFile)
        {
            try
            {
                if (!File.Exists(soundFile))
                {
                    myLog.Error("Sound file " + soundFile + " not found.");
                    return;
                }
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(soundFile);
                player.Load();
                myLastSoundFile = soundFile;
                if (myHasSoundDevice)
                    player.Play();
            }
            catch (Exception ex)
            {
                myLog.Error("Error playing " + soundFile, ex);
            }
        }
        #endregion
    }
}
