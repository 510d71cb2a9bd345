/*
 * Reads a local file fully into memory and uploads it through the file web service. When the file
 * has an owner resource id, it then attaches the new resource to that incident. The upload must
 * finish first because the attach call needs the FileId it returns. A SOAP fault is logged, sent
 * to RetryWorkItem, and null is returned.
 */
using System;
using org.fentetix.cmcf.dwm;
using org.fentetix.cmcf;
using org.fentetix.cmcf.cmm;
using org.fentetix.client.ws.FileAPI;
using log4net;
using System.Reflection;
using System.Web.Services.Protocols;
using System.IO;
using org.fentetix.client.ws.IncidentAPI;


namespace org.fentetix.client.file.workItems
{
		class WIUploadFile : NetworkWorkItem
		{
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
				private CMMController myCmm;
				private FenteTixFile myFile;

				public WIUploadFile(FenteTixFile file, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) 
						: base(ref cmm, priority, maxRetries, retryInterval)
				{
						myCmm= cmm;
						myFile = file;
				}

				protected override object ExecNetworkWorkItem()
				{
						return this.UploadFile();
				}

				private object UploadFile()
				{
						try
						{
								FileAPIService api= new FileAPIService();
								Util.FixUpWebSvc(api);

								myLog.Debug("Loading file");
								String filePath = myFile.FilePath;
								FileInfo fi = new FileInfo(filePath);
								// The whole file is buffered in one array sized from
								// FileInfo.Length.
								byte[] chunk = new byte[fi.Length];
								FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
								// The loop reads 1024 bytes at a time into the single buffer. For
								// a 2500-byte file it runs 2500/1024+1 = 3 times, with packets of
								// 1024, 1024 and 452. For exactly 2048 bytes the third pass asks
								// for 0 bytes.
								for(int i = 0; i < fi.Length / 1024 + 1; i++)
								{
										long packet = fi.Length - (i * 1024);
										if (packet > 1024) packet = 1024;
										fs.Read(chunk, i * 1024, Convert.ToInt32(packet));
								}
								fs.Close();

								myLog.Debug("Uploading file");
								// Two string arguments are sent empty. The returned id is stored
								// on myFile and reused for the attach step.
								myFile.FileId= api.uploadResource(chunk, myFile.FileName, myFile.Description,  "",  "", myCmm.SecurityToken);
								
								// A null owner id skips the attach step, and the upload stands on
								// its own.
								if(myFile.OwnerResourceId != null)
								{
										IncidentAPIService incitf = new IncidentAPIService();
										Util.FixUpWebSvc(incitf);
										myLog.Debug("Assigning to Incident");
										incitf.addResourceToIncident(myFile.OwnerResourceId, myFile.FileId, myCmm.SecurityToken);
								}
								
								return myFile;
						}
						catch (SoapException ex)
						{
								String Reason="";
								if (!ex.Code.IsEmpty)
								{
										Reason= ex.Code.Name;
								}
								myLog.Error(ex.Message, ex);
								String detail = ex.Detail != null ? ex.Detail.InnerText : ex.Message;
								FileException fe= new FileException(myFile, detail);
								RetryWorkItem(fe, detail);	
								return null;				
						}
				}
		}
}
