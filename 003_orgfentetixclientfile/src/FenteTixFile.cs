using org.fentetix.cmcf;
using org.fentetix.client.common;

namespace org.fentetix.client.file
{
    /// <summary>
    /// Represent a files, used by org.fentetix.client.files.
    /// </summary>
    public class FenteTixFile
    {
        #region Fields
        /// <summary>
        /// Contains the name of the file.
        /// </summary>
		private string myFileName;
        /// <summary>
        /// Contains the path of the file.
        /// </summary>
		private string myFilePath;
        /// <summary>
        /// Portal Resource / Team that file is being uploaded into / where file is located.
        /// </summary>
		private string myOwnerResourceId;
        /// <summary>
        /// The id of the file.
        /// </summary>
		private string myFileId;
        /// <summary>
        /// The userId of the user that is uploading the file.
        /// </summary>
		private string myOwnerUserId;
        /// <summary>
        /// Contains the description of the file.
        /// </summary>
		private string myDescription;
        /// <summary>
        /// The local Id for this FileSupplementalInfo.
        /// </summary>
		private string myLocalId;
        /// <summary>
        /// default save file name.
        /// </summary>
        private string mySaveFileName;
        /// <summary>
        /// Contains the status of a file.
        /// </summary>
		private FileActionStatus myActionStatus;

		#endregion

        #region methods

        public FenteTixFile()
		{

		}

        #endregion

        #region Properties
        /// <summary>
        /// Access contains the name of the file.
        /// </summary>
        public string FileName
		{
            get
            {
                return myFileName;
            }
            set
            {
                myFileName = value;
            }
        }

        public string SaveFileName
        {
            get
            {
                return mySaveFileName;
            }
            set
            {
                mySaveFileName = value;
            }
        }
        /// <summary>
        /// Access contains the path of the file.
        /// </summary>
        public string FilePath
		{
            get
            {
                return myFilePath;
            }
            set
            {
                myFilePath = value;
            }
        }
        /// <summary>
        /// Access contains the status of a file.
        /// </summary>
        public FileActionStatus ActionStatus
		{
            get
            {
                return myActionStatus;
            }
            set
            {
                myActionStatus = value;
            }
        }
        /// <summary>
        /// File Id.
        /// </summary>
        public string FileId 
		{
            get
            {
                return myFileId;
            }
            set
            {
                myFileId = value;
            }
        }
        /// <summary>
        /// File LocalId.
        /// </summary>
        public string LocalId
		{
            get
            {
                return myLocalId;
            }
            set
            {
                myLocalId = value;
            }
        }
        /// <summary>
        ///  Portal Resource / Team that file is being uploaded into / where file is located.
        /// </summary>
        public string OwnerResourceId
        {
            get
            {
                return myOwnerResourceId;
            }
            set
            {
                myOwnerResourceId = value;
            }
        }
        /// <summary>
        /// The userId of the user that is uploading the file.
        /// </summary>
        public string OwnerUserId
        {
            get
            {
                return myOwnerUserId;
            }
            set
            {
                myOwnerUserId = value;
            }
        }
        /// <summary>
        /// Description of the file.
        /// </summary>
        public string Description 
        {
            get
            {
                return myDescription;
            }
            set
            {
                myDescription = value;
            }
        }

        #endregion
    }
}
