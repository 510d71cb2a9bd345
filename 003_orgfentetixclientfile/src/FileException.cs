using System;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Represents information for a file associated with an exception.
    /// </summary>
    public class FileException : Exception     
    {
        /// <summary>
        /// The message associated with this exception.
        /// </summary>
        public readonly string ErrorMessage;
        /// <summary>
        /// The file associated with this exception.
        /// </summary>
        public readonly FenteTixFile File;

        /// <summary>
        /// Initialize the FileException passed FenteTixFile and the associated exception message.
        /// </summary>
        /// <param name="file">FenteTixFile file associated with this exception.</param>
        /// <param name="errorMessage">the message associated with this exception.</param>
        public FileException(FenteTixFile file, String errorMessage)
        {
            this.File = file;
            this.ErrorMessage = errorMessage;
        }
    }
}
