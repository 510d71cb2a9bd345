using System;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Event arguments carrying the file of an upload/download event.
    /// </summary>
    public class FileProfileEventArgs : EventArgs
    {
        /// <summary>
        /// Contains the file that represent file upload/download.
        /// </summary>
        public FenteTixFile File;

        /// <summary>
        /// Initialize FenteTixFile.
        /// </summary>
        /// <param name="file">the file associated with the event.</param>
        public FileProfileEventArgs(FenteTixFile file)
        {
            File = file;
        }
    }
}
