// Stand-in for ComponentOne's C1.C1Zip.C1ZipFile: writes a real zip file with ZipArchive and reads
// back each entry's name, sizes, CRC-32 and the attributes of the file it came from.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace C1.C1Zip
{
    public class C1ZipFile
    {
        private string myPath;
        private readonly List<KeyValuePair<string, string>> mySources = new List<KeyValuePair<string, string>>();

        public C1ZipFile()
        {
            Entries = new C1ZipEntryCollection(this);
        }

        public C1ZipEntryCollection Entries { get; private set; }

        // Starts a new, empty zip file at the path.
        public void Create(string path)
        {
            myPath = path;
            mySources.Clear();
            Write();
        }

        public void Close()
        {
            myPath = null;
            mySources.Clear();
            Entries.Items.Clear();
        }

        internal void Add(string fileName, string entryName)
        {
            mySources.Add(new KeyValuePair<string, string>(fileName, entryName.Replace('\\', '/')));
            Write();
        }

        // Writes the whole zip file again from its source files, then reads its entries back.
        private void Write()
        {
            // Each call to Write, from Create or from every Add, builds the whole zip again from
            // the source files as they are now. A file changed after it was added is therefore
            // stored changed, and a file deleted after it was added makes the next Add fail.
            // ComponentOne's C1ZipFile keeps the entries it has already written.
            using (FileStream file = new FileStream(myPath, FileMode.Create))
            using (ZipArchive archive = new ZipArchive(file, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, string> source in mySources)
                {
                    ZipArchiveEntry entry = archive.CreateEntry(source.Value, CompressionLevel.Optimal);
                    entry.LastWriteTime = File.GetLastWriteTime(source.Key);
                    using (Stream input = File.OpenRead(source.Key))
                    using (Stream output = entry.Open())
                        input.CopyTo(output);
                }
            }
            Entries.Items.Clear();
            using (ZipArchive archive = new ZipArchive(File.OpenRead(myPath), ZipArchiveMode.Read))
            {
                for (int i = 0; i < archive.Entries.Count; i++)
                {
                    ZipArchiveEntry entry = archive.Entries[i];
                    uint crc;
                    using (Stream input = entry.Open())
                        crc = Crc32(input);
                    // The attributes are read from the source file on disk each time the zip is
                    // written, not from the entry in the archive. ComponentOne's C1ZipEntry gives
                    // the attributes stored with the entry.
                    Entries.Items.Add(new C1ZipEntry(entry.FullName, (int)entry.Length,
                        (int)entry.CompressedLength, crc, File.GetAttributes(mySources[i].Key)));
                }
            }
        }

        private static uint Crc32(Stream input)
        {
            uint crc = 0xFFFFFFFF;
            int b;
            while ((b = input.ReadByte()) >= 0)
            {
                crc ^= (uint)b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }

    public class C1ZipEntryCollection
    {
        private readonly C1ZipFile myZip;

        internal C1ZipEntryCollection(C1ZipFile zip)
        {
            myZip = zip;
            Items = new List<C1ZipEntry>();
        }

        internal List<C1ZipEntry> Items { get; private set; }

        public C1ZipEntry this[int index]
        {
            get { return Items[index]; }
        }

        public void Add(string fileName, string entryName)
        {
            myZip.Add(fileName, entryName);
        }
    }

    public class C1ZipEntry
    {
        internal C1ZipEntry(string fileName, int sizeUncompressed, int sizeCompressed, long crc32,
            FileAttributes attributes)
        {
            FileName = fileName;
            SizeUncompressed = sizeUncompressed;
            SizeCompressed = sizeCompressed;
            CRC32 = crc32;
            Attributes = attributes;
        }

        public string FileName { get; private set; }
        public int SizeUncompressed { get; private set; }
        public int SizeCompressed { get; private set; }
        public long CRC32 { get; private set; }
        public FileAttributes Attributes { get; private set; }
    }
}
