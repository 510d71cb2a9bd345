/*
 * Downloads one remote file in a single web service call, writes it under the temp directory and
 * returns the updated FenteTixFile as the work item result. DownloadFile first reads the resource
 * profile to get the id and name, then fetches the bytes and writes them to the path built by
 * GetTempFilePath. An IO or SOAP failure is logged, wrapped in a FileException and passed to
 * RetryWorkItem, and null is returned.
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
using org.fentetix.client.common;


namespace org.fentetix.client.file.workItems
{
    class WIDownloadFile : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
				private CMMController myCmm;
				private FenteTixFile myFile;

				public WIDownloadFile(FenteTixFile file, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) 
						: base(ref cmm ,priority, maxRetries, retryInterval)
				{
						myCmm= cmm;
						myFile = file;
				}

				protected override object ExecNetworkWorkItem()
				{
						return this.DownloadFile();
				}

				private object DownloadFile()
				{
						try
						{
								FileAPIService api= new FileAPIService();
								Util.FixUpWebSvc(api);

								org.fentetix.client.ws.FileAPI.ResourceProfile prof= api.getResourceProfile(myFile.FileId, myCmm.SecurityToken);
								byte[] chunk= new byte[prof.size];
								chunk= api.getFileData(myFile.FileId, myCmm.SecurityToken);
								string fileName= GetTempFilePath(prof.id, prof.resourceName);
								// FileMode.Create overwrites an existing file, so downloading the
								// same id again replaces the earlier copy.
								FileStream fs= new FileStream(fileName, FileMode.Create);
								fs.Write(chunk,0,chunk.Length);
								fs.Close();

								myFile.FilePath= fileName;
								// A null or empty resource name leaves the caller's FileName as it
								// was.
								if (prof.resourceName != null && prof.resourceName != "")
								{
										myFile.FileName= prof.resourceName;
								}
								return myFile;
						}
						catch (IOException ex)
						{
								// Also reached when GetTempFilePath rejects the path, so that case
								// goes to RetryWorkItem like a write failure.
								myLog.Error(ex);
								FileException fe= new FileException(myFile, ex.Message);
								RetryWorkItem(fe, ex.Message);
								return null;
						}
						catch (SoapException ex)
						{
								String Reason="";
								if (!ex.Code.IsEmpty)
								{
										Reason= ex.Code.Name;
								}
								myLog.Error(ex.Message, ex);
								// The text of the SOAP fault's detail element is preferred, and
								// the exception message is used when the fault has no detail.
								String detailText= ex.Detail != null ? ex.Detail.InnerText : ex.Message;
								FileException fe= new FileException(myFile, detailText);
								RetryWorkItem(fe, detailText);	
								return null;
						}
				}

				/// <summary>
				/// The path is the temp dir plus the id plus the resource name's extension, so id
				/// "42" and "report.pdf" give "&lt;temp&gt;/42.pdf". An IOException is thrown when
				/// the resolved path lies outside the temp dir.
				/// </summary>
				private static string GetTempFilePath(string id, string resourceName)
				{
						string baseDir= Utils.GetTempDir();
						string fileName= Path.Combine(baseDir, id + Path.GetExtension(resourceName));
						string baseFull= Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
						// The trailing separator stops a sibling folder such as "tmp2" from
						// passing the prefix check against "tmp".
						if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
						{
								baseFull= baseFull + Path.DirectorySeparatorChar;
						}
						if (!Path.GetFullPath(fileName).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
						{
								throw new IOException("Invalid file name: " + id);
						}
						return fileName;
				}

    }
}
