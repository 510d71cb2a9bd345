/*
 * Resolves a remote file's profile into a FenteTixFile that records its id, display name and the
 * local temp path where it will be stored. No file data is fetched or written. The path comes from
 * the same temp-directory logic used by the single-call download. A SOAP fault is logged and sent
 * to RetryWorkItem with null returned.
 */
using System;
using org.fentetix.cmcf.dwm;
using org.fentetix.client.ws.FileAPI;

using org.fentetix.cmcf.cmm;
using org.fentetix.client.gui;
using log4net;
using org.fentetix.cmcf;
using System.Reflection;
using System.Web.Services.Protocols;
using System.IO;

namespace org.fentetix.client.file.workItems
{
    class WIPrepareDownload : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
				private CMMController myCmm;
				private FenteTixFile myFile;
				private String myFileId;

				public WIPrepareDownload(String fileId, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) 
						: base(ref cmm, priority, maxRetries, retryInterval)
				{
						myCmm= cmm;
						myFileId = fileId;
				}

				protected override object ExecNetworkWorkItem()
				{
						return this.PrepareDownloadFileChunk();
				}

				private object PrepareDownloadFileChunk()
				{
						try
						{
								FileAPIService api= new FileAPIService();
								Util.FixUpWebSvc(api);

								org.fentetix.client.ws.FileAPI.ResourceProfile prof= api.getResourceProfile(myFileId, myCmm.SecurityToken);
								// GetTempFilePath can throw an IOException. Only SoapException is
								// caught here, so that exception leaves ExecNetworkWorkItem.
								String fileName= GetTempFilePath(prof.id, prof.resourceName);
								myFile= new FenteTixFile();
								myFile.FileId= myFileId;
								myFile.FilePath= fileName;
								// If the profile has no name, FileName keeps the value set by
								// FenteTixFile's constructor.
								if (prof.resourceName != null && prof.resourceName != "")
								{
										myFile.FileName= prof.resourceName;
								}
								return myFile;
						}
						catch (SoapException ex)
						{
								String Reason = "";
								if (!ex.Code.IsEmpty)
								{
										Reason= ex.Code.Name;
								}
								myLog.Error(ex.Message, ex);
								String detailText= ex.Detail != null ? ex.Detail.InnerText : ex.Message;
								FileException fe= new FileException(myFile, detailText);
								RetryWorkItem(fe, detailText);	
								return null;				
						}
				}

				private static string GetTempFilePath(string id, string resourceName)
				{
						string baseDir= Utils.GetTempDir();
						// Path.Combine returns the second part unchanged when it is rooted. The
						// check below therefore also catches an id that is an absolute path.
						string fileName= Path.Combine(baseDir, id + Path.GetExtension(resourceName));
						string baseFull= Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
						if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
						{
								baseFull= baseFull + Path.DirectorySeparatorChar;
						}
						// The comparison ignores case. An id such as "..\x" resolves to the temp
						// dir's parent and is rejected.
						if (!Path.GetFullPath(fileName).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
						{
								throw new IOException("Invalid file name: " + id);
						}
						return fileName;
				}
		}
}
