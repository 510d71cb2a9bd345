using System;
using System.Collections.Generic;
using org.fentetix.cmcf.bdtm.BITSInterop;

namespace org.fentetix.cmcf.aum.dm
{
    /// <summary>A manifest's download section: where its files are, their priority, and the files.</summary>
    [Serializable]
    public class DownloadFilesList
    {
        #region Private Member Variables
        private string myFileBaseLocation;
        private BG_JOB_PRIORITY myDownloadPriority = BG_JOB_PRIORITY.BG_JOB_PRIORITY_NORMAL;
        private List<FileEntry> myFiles = new List<FileEntry>();
        #endregion

        #region Properties
        /// <summary>The URL the files' names are relative to.</summary>
        public string FileBaseLocation { get { return myFileBaseLocation; } set { myFileBaseLocation = value; } }
        public BG_JOB_PRIORITY DownloadPriority { get { return myDownloadPriority; } set { myDownloadPriority = value; } }
        public List<FileEntry> Files { get { return myFiles; } }
        #endregion
    }
}
