// Part of the stand-in for the FenteTix server: the files uploaded through the FileAPI, their
// bytes kept in memory, and the files attached to each incident.
using System;
using System.Collections.Generic;

namespace FenteTixServer.Store
{
    internal static partial class ServerStore
    {
        /// <summary>The largest file the server takes, in bytes (the client's FileManager.MAX_FILE_SIZE).</summary>
        public const int MaxFileSize = 2000000;

        /// <summary>Uploaded files by id, complete or still receiving chunks.</summary>
        public static readonly Dictionary<string, FileRecord> Files = new Dictionary<string, FileRecord>();
        /// <summary>Incident id → ids of the files attached to it.</summary>
        public static readonly Dictionary<string, List<string>> IncidentFiles = new Dictionary<string, List<string>>();

        /// <summary>Opens a file of this size for its owner; fault "FileTooLargeException" past MaxFileSize. Call inside the lock.</summary>
        public static FileRecord NewFile(string name, string description, int size, string ownerId)
        {
            if (size < 0 || size > MaxFileSize)
                throw Faults.Fault("FileTooLargeException", "The file '" + name + "' has " + size + " bytes; at most " + MaxFileSize + " are taken.");
            FileRecord file = new FileRecord { Id = Guid.NewGuid().ToString(), Name = name, Description = description, Size = size, OwnerId = ownerId };
            Files[file.Id] = file;
            return file;
        }

        /// <summary>The file of this id whose bytes have all arrived; fault "ResourceNotFoundException" otherwise. Call inside the lock.</summary>
        public static FileRecord UploadedFile(string fileId)
        {
            FileRecord file;
            if (fileId == null || !Files.TryGetValue(fileId, out file) || file.Received != file.Size)
                throw Faults.Fault("ResourceNotFoundException", "No uploaded file '" + fileId + "'.");
            return file;
        }
    }

    /// <summary>An uploaded file: its bytes arrive in numbered chunks, joined in their order.</summary>
    internal class FileRecord
    {
        public string Id, Name, Description, OwnerId;
        /// <summary>The size announced for the file.</summary>
        public int Size;
        public readonly SortedDictionary<int, byte[]> Chunks = new SortedDictionary<int, byte[]>();

        /// <summary>Bytes arrived so far.</summary>
        public int Received
        {
            get
            {
                int received = 0;
                foreach (byte[] chunk in Chunks.Values)
                    received += chunk.Length;
                return received;
            }
        }

        /// <summary>The file's bytes, the chunks joined.</summary>
        public byte[] Data()
        {
            List<byte> data = new List<byte>(Size);
            foreach (byte[] chunk in Chunks.Values)
                data.AddRange(chunk);
            return data.ToArray();
        }
    }
}
