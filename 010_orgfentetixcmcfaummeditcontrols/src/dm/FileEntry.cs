using System;
using org.fentetix.cmcf.bdtm.BITSInterop;

namespace org.fentetix.cmcf.aum.dm
{
    /// <summary>
    /// One file of a manifest's download section: the (zipped) file to download, the file it
    /// becomes once installed, the hashes and sizes that check both, and how it is handled.
    /// </summary>
    [Serializable]
    public class FileEntry : ICloneable
    {
        #region Private Member Variables
        private string myName;
        private string myHash;
        private long mySize = -1;
        private string myDestination;
        private string myDestinationHash;
        private long myDestinationSize = -1;
        private bool myIsTemporary;
        private bool myOverwrite;
        private BG_JOB_PRIORITY myDownloadPriority = BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;
        private DateTime myCreationTime;
        private DateTime myLastModificationTime;
        #endregion

        #region Properties
        /// <summary>The file to download, relative to the section's file base location.</summary>
        public string Name { get { return myName; } set { myName = value; } }
        /// <summary>The hash of the file to download.</summary>
        public string Hash { get { return myHash; } set { myHash = value; } }
        /// <summary>The size of the file to download (negative when unknown).</summary>
        public long Size { get { return mySize; } set { mySize = value; } }
        /// <summary>The installed file, relative to the application's folder.</summary>
        public string Destination { get { return myDestination; } set { myDestination = value; } }
        /// <summary>The hash of the installed file.</summary>
        public string DestinationHash { get { return myDestinationHash; } set { myDestinationHash = value; } }
        /// <summary>The size of the installed file (negative when unknown).</summary>
        public long DestinationSize { get { return myDestinationSize; } set { myDestinationSize = value; } }
        /// <summary>True for a file removed again after the installation.</summary>
        public bool IsTemporary { get { return myIsTemporary; } set { myIsTemporary = value; } }
        /// <summary>True for a file that replaces an existing one.</summary>
        public bool Overwrite { get { return myOverwrite; } set { myOverwrite = value; } }
        /// <summary>The priority of the file's download.</summary>
        public BG_JOB_PRIORITY DownloadPriority { get { return myDownloadPriority; } set { myDownloadPriority = value; } }
        public DateTime CreationTime { get { return myCreationTime; } set { myCreationTime = value; } }
        public DateTime LastModificationTime { get { return myLastModificationTime; } set { myLastModificationTime = value; } }
        #endregion

        #region Public Methods
        /// <summary>The name the file has once installed: its destination, else its name.</summary>
        public string finalName()
        {
            return string.IsNullOrEmpty(myDestination) ? myName : myDestination;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
        #endregion
    }
}
