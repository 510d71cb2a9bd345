/*
 * Resolves the updater's folder, its parent root folder and the client application, update and
 * staging folders on demand. Each directory property computes its value on first read and caches
 * it in a field. Relative paths from AUMConfiguration are combined with the root folder and
 * normalised, while rooted ones are used as given. The root is the parent of the updater folder,
 * which comes either from the constructor or from the location of the running assembly. Cached
 * values are never refreshed, so configuration changes after the first read are not seen.
 */
using System.IO;
using System.Reflection;
using System.Security.Policy;
using log4net;

namespace org.fentetix.lorretix.aum.utilities
{
	public class AUMPathManager
	{
		static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Parent of the updater folder; the start-path constructor fills it at once, otherwise
		/// FenteTixRootDirectory fills it on first read.
		/// </summary>
		private string myFenteTixRootDirectory    = null;
		private string myClientApplicationRoot	= null;
	    private string myUpdaterRoot            = null;

	    private string myUpdateDirectory = null;
	    private string myStagingDirectory = null;

	    private AUMConfiguration myAUMConfig = null;
		public AUMPathManager(AUMConfiguration config)
		{
		    configure(config);

			myLog.Debug("Done instantiating Path Manager.");
		}

		public AUMPathManager( string startPath, AUMConfiguration config)
		{
			// configure clears the root field, so it must run before the assignments below; in the
			// other order the root set here would be discarded.
			configure(config);
			
			myUpdaterRoot	= startPath;

		    // Example: a start path of C:\Tools\Updater gives a root of C:\Tools.
		    myFenteTixRootDirectory = new DirectoryInfo(Path.Combine(startPath, "..")).FullName;

			myLog.Debug("Done instantiating Path Manager.");
		}


        /// <summary>
        /// Stores the configuration and clears every cached path except the updater folder, so the
        /// getters recompute them on their next read.
        /// </summary>
        private void configure(AUMConfiguration config)
        {
            myAUMConfig                 = config;
            myFenteTixRootDirectory	    = null;
            myClientApplicationRoot     = null;
            myUpdateDirectory           = null;
            myStagingDirectory          = null;
        }
        
        public string FenteTixRootDirectory
		{
			get
			{
			    if( myFenteTixRootDirectory == null )
					myFenteTixRootDirectory = new DirectoryInfo(Path.Combine(UpdaterRoot, @"..")).FullName;
				return myFenteTixRootDirectory;
			}
		}
		public string ClientApplicationRoot
		{
		    get
		    {
		        if (myClientApplicationRoot == null)
		        {
		            // Example: a configured value of Client with root C:\Tools gives
		            // C:\Tools\Client; a value such as ..\Client is collapsed to C:\Client by
		            // DirectoryInfo.FullName.
		            if (!Path.IsPathRooted(myAUMConfig.ClientApplicationRoot))
		            {
		                myClientApplicationRoot =
		                    new DirectoryInfo(Path.Combine(FenteTixRootDirectory, myAUMConfig.ClientApplicationRoot)).FullName;
		            }
		            else
		            {
		                myClientApplicationRoot = myAUMConfig.ClientApplicationRoot;
		            }
		            myLog.Debug("AUMPathManager: Set ClientApplicationRoot to " + myClientApplicationRoot);
		        }

		        return myClientApplicationRoot;
		    }
        }

        public string UpdaterRoot
        {
            get
            {
                if (myUpdaterRoot == null)
                {
                    string strProcess;
                    // When there is no entry assembly, as when the process was started from
                    // unmanaged code, this falls back to the assembly that contains this class.
                    if (Assembly.GetEntryAssembly() != null)
                    {
                        strProcess = Assembly.GetEntryAssembly().Location;
                    }
                    else
                    {
                        strProcess = Assembly.GetExecutingAssembly().Location;
                    }

                    myUpdaterRoot = Path.GetDirectoryName(strProcess);
                }
                return myUpdaterRoot;
            }
        }

        public string UpdateDirectory
        {
            get
            {
                if (myUpdateDirectory == null)
                {
                    // Resolved the same way as ClientApplicationRoot: a relative value is placed
                    // under the root folder.
                    if (!Path.IsPathRooted(myAUMConfig.UpdateDirectory))
                    {
                        myUpdateDirectory =
                            new DirectoryInfo(Path.Combine(FenteTixRootDirectory, myAUMConfig.UpdateDirectory)).FullName;
                    }
                    else
                    {
                        myUpdateDirectory = myAUMConfig.UpdateDirectory;
                    }
                    myLog.Debug("AUMPathManager: Set UpdateDirectory to " + myUpdateDirectory);
                }

                return myUpdateDirectory;
            }
        }

        public string StagingDirectory
        {
            get
            {
                if (myStagingDirectory == null)
                {
                    if (!Path.IsPathRooted(myAUMConfig.StagingDirectory))
                    {
                        myStagingDirectory =
                            new DirectoryInfo(Path.Combine(FenteTixRootDirectory, myAUMConfig.StagingDirectory)).FullName;
                    }
                    else
                    {
                        myStagingDirectory = myAUMConfig.StagingDirectory;
                    }

                    myLog.Debug("AUMPathManager: Set StagingDirectory to " + myStagingDirectory);
                }

                return myStagingDirectory;
            }
        }
      }
}
