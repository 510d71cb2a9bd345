// Part of the stand-in for the FenteTix server: the pictures of the state query systems' DMV answers.
// A query record may name its photo (a JPEG of data/); asked for a picture, the server puts the
// photo in the file store as a complete file and names it in the answer (image0, image1, ...), so
// the client downloads it through the FileAPI.
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace FenteTixServer.Store
{
    internal static partial class ServerStore
    {
        /// <summary>Stores the photos of the found records as files and sets their ids as image0, image1, ... on the DMV answer.</summary>
        private static void AddPhotos(XmlElement detail, List<QueryRecord> found)
        {
            if (detail.GetAttribute("sourcesubtype") != "DMV")
                return;
            int count = 0;
            foreach (QueryRecord r in found)
            {
                string photo;
                if (!r.Fields.TryGetValue("photo", out photo))
                    continue;
                byte[] data = File.ReadAllBytes(Path.Combine(SeedLoader.DataFolder(), photo));
                lock (SyncRoot)
                {
                    FileRecord file = NewFile(photo, "Photo of the query record.", data.Length, null);
                    file.Chunks[0] = data;
                    detail.SetAttribute("image" + count++, file.Id);
                }
            }
        }
    }
}
