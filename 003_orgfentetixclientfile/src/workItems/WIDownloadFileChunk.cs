/*
 * Fetches one numbered chunk of a remote file from the file web service and returns its bytes as
 * the work item result. On a SOAP fault the error is logged, a FileException is passed to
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



namespace org.fentetix.client.file.workItems
{
    class WIDownloadFileChunk : NetworkWorkItem
    {
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
				private CMMController myCmm;
				private string myFileId;
				private int myChunkNumber;
				/// <summary>
				/// This field is protected, unlike the others, so subclasses can read the chunk
				/// size.
				/// </summary>
				protected int myChunkSize;

				public WIDownloadFileChunk(String fileId, int chunkNumber, int chunkSize, CMMController cmm, uint priority, uint maxRetries, uint retryInterval) 
						: base(ref cmm, priority, maxRetries, retryInterval)
				{
						myCmm= cmm;
						myChunkNumber= chunkNumber;
						myFileId = fileId;
						myChunkSize = chunkSize;
				}

				protected override object ExecNetworkWorkItem()
				{
						return this.DownloadFileChunk();
				}

				private object DownloadFileChunk()
				{
						try
						{
								FileAPIService api= new FileAPIService();
								Util.FixUpWebSvc(api);

								// The chunk number and size are passed through unchanged. How they
								// map to byte offsets is left to the service.
								byte[] chunk= api.getFileChunk(myFileId, myChunkNumber, myChunkSize, myCmm.SecurityToken);
								return chunk;
						}
						catch (SoapException ex)
						{
								String Reason = "";
								if (!ex.Code.IsEmpty)
								{
										Reason= ex.Code.Name;
								}
								myLog.Error(ex.Message, ex);
								// This item holds no FenteTixFile, so a bare one with only the
								// file id is built to carry the error.
								FenteTixFile file= new FenteTixFile();
								file.FileId= myFileId;
								String detailText= ex.Detail != null ? ex.Detail.InnerText : ex.Message;
								FileException fe= new FileException(file, detailText);
								RetryWorkItem(fe, detailText);	
								return null;				
						}
				}

    }
}
