using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Linq;
using System.Text;

namespace org.fentetix.lorretix.bdtm.utilities
{
	/// <summary>
	/// Helper methods for working with files and directories.
	/// </summary>
	public class FileUtilities
	{
        [Flags]
        private enum MOVEFILE_OPTIONS
        {
            MOVEFILE_REPLACE_EXISTING = 1,
            MOVEFILE_COPY_ALLOWED = 2,
            MOVEFILE_DELAY_UNTIL_REBOOT = 4,
            MOVEFILE_WRITE_THROUGH = 8
        }

	    [DllImport("KERNEL32.DLL", EntryPoint = "GetDiskFreeSpaceExW", CharSet = CharSet.Unicode)]
		private static extern bool GetDiskFreeSpace(string drive,
			ref long freeBytes,
			ref long totalBytes,
			ref long allUsersFreeBytes);

        [DllImport("KERNEL32.DLL", EntryPoint = "MoveFileEx", CharSet = CharSet.Unicode)]
        private static extern bool MoveFileEx(string existingFilename, string newFilename, int dwFlags);


		/// <summary>
		/// Retrieves the amount of disk space on a given drive.
		/// </summary>
		/// <param name="drive"></param>
		/// <param name="freeBytes"></param>
		/// <param name="totalBytes"></param>
		/// <param name="allUsersFreeBytes"></param>
		/// <returns></returns>
		public static bool getFreeDiskSpace(string drive, 
									ref long freeBytes, 
									ref long totalBytes, 
									ref long allUsersFreeBytes)
		{
			return GetDiskFreeSpace(drive, ref freeBytes, ref totalBytes, ref allUsersFreeBytes);
		}

		/// <summary>
		/// Recursively deletes a directory using a more aggressive method, clearing attributes, etc.
		/// </summary>
		/// <param name="dirPath">Directory to delete.</param>
		public static void deleteAggressive(string dirPath)
		{
			DirectoryInfo info = new DirectoryInfo(dirPath);
			// Clear attributes on all files
			FileInfo[] files = info.GetFiles();
			for(int i = 0 ; i < files.Length  ; i ++)
			{
				FileInfo fileInfo = files[i];
				// clear out read-only attribute.
				fileInfo.Attributes = fileInfo.Attributes & (~FileAttributes.ReadOnly);
				File.Delete(fileInfo.FullName);
			}
			
			// Recurse on all subdirs
			DirectoryInfo[] dirs = info.GetDirectories();
			for(int i = 0 ; i < dirs.Length ; i ++)
			{
				DirectoryInfo dirInfo = dirs[i];
				deleteAggressive(dirInfo.FullName);
			}

			// finally, delete the directory
			Directory.Delete(dirPath, true);
		}

		/// <summary>
		/// Trys to remove productive attributes on a file and delete it.
		/// </summary>
		/// <param name="filePath"></param>
		public static void deleteFileAggressive(string filePath)
		{
			FileInfo fileInfo = new FileInfo(filePath);
			if(fileInfo.Exists)
			{
				// clear out read-only attribute.
				fileInfo.Attributes = fileInfo.Attributes & (~FileAttributes.ReadOnly);
				File.Delete(fileInfo.FullName);
			}
		}

		public static void removeFileAttribute(string filePath , FileAttributes attribute , bool recursive)
		{
			if(recursive && Directory.Exists(filePath))
			{
				DirectoryInfo info = new DirectoryInfo(filePath);
				// Clear attributes on all files
				FileInfo[] files = info.GetFiles();
				for(int i = 0 ; i < files.Length  ; i ++)
				{
					FileInfo fileInfo = files[i];
					// clear out attribute.
					fileInfo.Attributes = fileInfo.Attributes & ~attribute;
				}
			
				// Recurse on all subdirs
				DirectoryInfo[] dirs = info.GetDirectories();
				for(int i = 0 ; i < dirs.Length ; i ++)
				{
					DirectoryInfo dirInfo = dirs[i];
					removeFileAttribute(dirInfo.FullName , attribute , recursive);
				}
			} else if(File.Exists(filePath))
			{
				FileInfo info = new FileInfo(filePath);
				info.Attributes = info.Attributes & ~attribute;
			}
		}


		public static void setFileAttribute(string filePath , FileAttributes attribute , bool recursive)
		{
			if(recursive && Directory.Exists(filePath))
			{
				DirectoryInfo info = new DirectoryInfo(filePath);
				// Set attributes on all files
				FileInfo[] files = info.GetFiles();
				for(int i = 0 ; i < files.Length  ; i ++)
				{
					FileInfo fileInfo = files[i];
					// set
					fileInfo.Attributes |= attribute;
				}
			
				// Recurse on all subdirs
				DirectoryInfo[] dirs = info.GetDirectories();
				for(int i = 0 ; i < dirs.Length ; i ++)
				{
					DirectoryInfo dirInfo = dirs[i];
					setFileAttribute(dirInfo.FullName , attribute , recursive);
				}
			} else if(File.Exists(filePath))
			{
				FileInfo info = new FileInfo(filePath);
				info.Attributes |= attribute;
			}
		}

		/// <summary>
		/// Copie files recursively.
		/// </summary>
		/// <param name="srcDirPath">Directory to copy.</param>
		/// <param name="dstDirPath">Dest to copy to.</param>
		/// <param name="overwrite"></param>
		public static void CopyRecursive(string srcDirPath , string dstDirPath ,  bool overwrite)
		{
			DirectoryInfo srcDir = new DirectoryInfo(srcDirPath);
			DirectoryInfo dstDir = new DirectoryInfo(dstDirPath);
			if(!srcDir.Exists)
				throw new FileNotFoundException(string.Format("CopyRecursive: Source directory {0} not found." , srcDirPath));
			if(!dstDir.Exists)
				dstDir.Create();

			// first copy over all files in srcDir
			DirectoryInfo info = new DirectoryInfo(srcDirPath);
			FileInfo[] files = info.GetFiles();
			for(int i = 0 ; i < files.Length ; i ++)
			{
				FileInfo fromFileInfo = files[i];
				string fromFilePath = fromFileInfo.FullName;
				String toFilePath = Path.Combine(dstDirPath , fromFileInfo.Name);
				if(File.Exists(toFilePath))
				{
					FileAttributes toAttribs  = File.GetAttributes(toFilePath);
					if((overwrite) && ((toAttribs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly))
					{
						// clear out read-only attribute.
						File.SetAttributes(toFilePath , toAttribs & ~FileAttributes.ReadOnly);
					}
				}
				File.Copy(fromFilePath , toFilePath , overwrite);
			}
			
			// now recurse on all subdirs
			DirectoryInfo[] dirs = info.GetDirectories();
			for(int i = 0 ; i < dirs.Length ; i ++)
			{
				DirectoryInfo destInfo = dirs[i];
				CopyRecursive(destInfo.FullName , Path.Combine(dstDirPath , destInfo.Name) ,  overwrite);
			}
		}

        /// <summary>
        /// Determines whether a file/directory path is a UNC path.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool IsUncPath(string path)
        {
            Uri testUri = new Uri(path);
            if (testUri.IsUnc)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

		/// <summary>
		/// Extracts an embedded resource and saves to target file
		/// </summary>
		/// <param name="resourceName">Name of resource file (namespace.resources)</param>
		/// <param name="outputFile">Full pathname of file to save resource to [will be overwritten]</param>
		public static  void extractResource(string resourceName, string outputFile)
		{
			byte[] b = new byte[1024]; 
			using(Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName))
			{
				using(FileStream outStream = new FileStream(outputFile, FileMode.Create, FileAccess.Write, FileShare.None))
				{
					int i;
					do
					{
						i = stream.Read(b, 0, 1024);
						outStream.Write(b, 0, i);
					} while(i > 0);
				}
			}
		}

		/// <summary>
		/// Extracts an embedded resource into a stream, useful for loading images.
		/// </summary>
		/// <param name="resourceName">Name of resource file (namespace.resources)</param>
		/// <param name="outputStream">Stream to write the resource to.</param>
		public static  void extractResource(string resourceName, Stream outputStream)
		{
			byte[] b = new byte[1024]; 
			using(Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(resourceName))
			{
				int i;
				do
				{
					i = stream.Read(b, 0, 1024);
					outputStream.Write(b, 0, i);
				} while(i > 0);
			}
			outputStream.Seek(0 , SeekOrigin.Begin);
		}

        /// <summary>
        /// Schedule delete of file on next boot of windows.
        /// </summary>
        /// <param name="source">File to delete.</param>
        /// <param name="destination">Must be null.</param>
        /// <returns>true if file is queued for deletion on next boot..</returns>
        public static bool MoveFileOnNextBoot(string source, string destination)
        {
            return MoveFileEx(source, destination, (int)(MOVEFILE_OPTIONS.MOVEFILE_DELAY_UNTIL_REBOOT | MOVEFILE_OPTIONS.MOVEFILE_REPLACE_EXISTING));
        }

        /// <summary>
        /// Makes the current user the owner and only account with access to a file.
        /// </summary>
        /// <param name="filePath"></param>
        public static void TakeSoleControl(string filePath)
        {
            FileSecurity fSecurity = File.GetAccessControl(filePath);
            WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
            String currentUsername = currentUser.Name;
            AuthorizationRuleCollection authRules = fSecurity.GetAccessRules(true, false, typeof(NTAccount));
            foreach (FileSystemAccessRule accessRule in authRules)
            {
                fSecurity.RemoveAccessRule(accessRule);
            }
            fSecurity.AddAccessRule(new FileSystemAccessRule(currentUsername, FileSystemRights.FullControl, AccessControlType.Allow));
            fSecurity.SetAccessRuleProtection(true, false);
            fSecurity.SetOwner(new NTAccount(currentUsername));
            File.SetAccessControl(filePath, fSecurity);
        }

        public static void SetCurrentPlusAdminstratorsAccess(string filePath)
        {
            FileSecurity fSecurity = File.GetAccessControl(filePath);
            WindowsIdentity currentUser = WindowsIdentity.GetCurrent();
            String currentUsername = currentUser.Name;
            AuthorizationRuleCollection authRules = fSecurity.GetAccessRules(true, false, typeof(NTAccount));

            SecurityIdentifier localAdmins = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            String localAdminName = localAdmins.Translate(typeof(NTAccount)).ToString();
            Console.WriteLine(localAdminName);
            foreach (FileSystemAccessRule accessRule in authRules)
            {
                fSecurity.RemoveAccessRule(accessRule);
            }
            fSecurity.AddAccessRule(new FileSystemAccessRule(currentUsername, FileSystemRights.FullControl, AccessControlType.Allow));
            fSecurity.AddAccessRule(new FileSystemAccessRule(localAdminName, FileSystemRights.FullControl, AccessControlType.Allow));
            fSecurity.SetAccessRuleProtection(true, false);
            fSecurity.SetOwner(new NTAccount(currentUsername));
            File.SetAccessControl(filePath, fSecurity);
        }

        public static string GetACLMessage(string fileName)
        {
            StringBuilder output = new StringBuilder();
            FileSecurity fSecurity = File.GetAccessControl(fileName);
            IdentityReference user = fSecurity.GetOwner(typeof(NTAccount));
            output.Append("Owner: " + user);
            output.Append(Environment.NewLine);
            AuthorizationRuleCollection authRules = fSecurity.GetAccessRules(true, true, typeof(NTAccount));
            foreach (FileSystemAccessRule accessRule in authRules)
            {
                output.Append(accessRule.IdentityReference + ": " + accessRule.AccessControlType + 
                    " " + accessRule.FileSystemRights);
                output.Append(Environment.NewLine);
            }
            return output.ToString();
        }
	}
}
