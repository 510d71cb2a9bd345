// Part of the stand-in for the FenteTix server: the FileAPI web service (file upload, one-shot or
// in chunks, and download), run in-process; the files' bytes are kept in the store.
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using FenteTixServer;
using FenteTixServer.Store;

namespace org.fentetix.client.ws.FileAPI
{
    /// <summary>Uploads and downloads files. Url is ignored.</summary>
    [WebServiceBinding(Name = "FileAPIServiceSoapBinding")]
    public class FileAPIService : SoapHttpClientProtocol
    {
        /// <summary>
        /// Opens an upload of totalLength bytes, sent with addChunk; the file can be downloaded once
        /// they have all arrived. Fault "FileTooLargeException" past the server's limit.
        /// </summary>
        public FileUploadProfile setUpUploadResource(string fileName, string description, string mimeType, string keywords, int totalLength, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                return new FileUploadProfile { fileId = ServerStore.NewFile(fileName, description, totalLength, user.UserId).Id };
            }
        }

        /// <summary>
        /// Stores chunk number chunkIndex (0-based) of an open upload; a chunk sent again replaces
        /// the earlier copy. Fault "ResourceNotFoundException" for an unknown upload,
        /// "InvalidChunkException" for chunks past the announced size.
        /// </summary>
        public void addChunk(string fileId, byte[] chunk, int chunkIndex, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                FileRecord file;
                if (fileId == null || !ServerStore.Files.TryGetValue(fileId, out file))
                    throw Faults.Fault("ResourceNotFoundException", "No upload '" + fileId + "'.");
                byte[] earlier;
                file.Chunks.TryGetValue(chunkIndex, out earlier);
                if (chunkIndex < 0 || file.Received - (earlier == null ? 0 : earlier.Length) + chunk.Length > file.Size)
                    throw Faults.Fault("InvalidChunkException", "Chunk " + chunkIndex + " goes past the " + file.Size + " bytes of '" + file.Name + "'.");
                file.Chunks[chunkIndex] = (byte[])chunk.Clone();
            }
        }

        /// <summary>Stores a whole file and returns its id. Fault "FileTooLargeException" past the server's limit.</summary>
        public string uploadResource(byte[] data, string fileName, string description, string mimeType, string keywords, string securityToken)
        {
            UserRecord user = ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                FileRecord file = ServerStore.NewFile(fileName, description, data.Length, user.UserId);
                file.Chunks[0] = (byte[])data.Clone();
                return file.Id;
            }
        }

        /// <summary>The uploaded file's id, name and size; fault "ResourceNotFoundException" for an unknown id.</summary>
        public ResourceProfile getResourceProfile(string fileId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                FileRecord file = ServerStore.UploadedFile(fileId);
                return new ResourceProfile { id = file.Id, resourceName = file.Name, size = file.Size };
            }
        }

        /// <summary>The uploaded file's bytes; fault "ResourceNotFoundException" for an unknown id.</summary>
        public byte[] getFileData(string fileId, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                return ServerStore.UploadedFile(fileId).Data();
            }
        }

        /// <summary>
        /// Bytes [chunkNumber * chunkSize, + chunkSize) of the uploaded file (the last chunk is
        /// shorter); fault "ResourceNotFoundException" for an unknown id, "InvalidChunkException" for
        /// a chunk outside the file.
        /// </summary>
        public byte[] getFileChunk(string fileId, int chunkNumber, int chunkSize, string securityToken)
        {
            ServerStore.CheckToken(securityToken);
            lock (ServerStore.SyncRoot)
            {
                byte[] data = ServerStore.UploadedFile(fileId).Data();
                long start = (long)chunkNumber * chunkSize;
                if (chunkNumber < 0 || chunkSize <= 0 || start >= Math.Max(data.Length, 1))
                    throw Faults.Fault("InvalidChunkException", "No chunk " + chunkNumber + " of " + chunkSize + " bytes in the " + data.Length + " bytes of '" + fileId + "'.");
                byte[] chunk = new byte[Math.Min(chunkSize, data.Length - start)];
                Array.Copy(data, start, chunk, 0, chunk.Length);
                return chunk;
            }
        }
    }

    /// <summary>An opened upload.</summary>
    public class FileUploadProfile
    {
        /// <summary>Id of the file.</summary>
        public string fileId;
    }

    /// <summary>An uploaded file.</summary>
    public class ResourceProfile
    {
        /// <summary>Id of the file.</summary>
        public string id;
        /// <summary>The file's name as uploaded.</summary>
        public string resourceName;
        /// <summary>Size in bytes.</summary>
        public int size;
        /// <summary>The description given at upload, and who uploaded it.</summary>
        public string description, ownerId;
    }
}
