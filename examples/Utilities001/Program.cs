using System;
using System.IO;
using org.fentetix.lorretix.bdtm.utilities;

namespace FenteTix.Examples
{
    /// <summary>A program's settings, kept in an XML configuration file.</summary>
    public class ExampleSettings : ConfigurationFile
    {
        public string UpdateServer = "http://127.0.0.1:18093";
        public int CheckIntervalMinutes = 60;
        public ExampleSettings() { }
        public ExampleSettings(string path) : base(path) { }
    }

    /// <summary>An object written to a file and read back.</summary>
    [Serializable]
    public class Download
    {
        public string Name;
        public long Size;
        public string Hash;
    }

    /// <summary>Part 001's utilities as a program uses them; prints each step, exits 1 on a failed check.</summary>
    static class Program
    {
        static int Main()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "fentetix-example-001")).FullName;

            // A file's hash, checked against the file, then against the file changed.
            string file = Path.Combine(dir, "notes.txt");
            File.WriteAllText(file, "FenteTix update notes\n");
            string hash = FileHasher.hashFile(file, HashingAlgorithms.SHA256);
            bool same = FileHasher.compareHash(file, hash, HashingAlgorithms.SHA256);
            File.AppendAllText(file, "changed\n");
            bool changed = !FileHasher.compareHash(file, hash, HashingAlgorithms.SHA256);
            Console.WriteLine("SHA-256 of notes.txt: " + hash + "; checks: " + same + "; changed file refused: " + changed);

            // An object serialized to a file (XML and binary) and read back.
            var download = new Download { Name = "notes.txt", Size = new FileInfo(file).Length, Hash = FileHasher.hashFile(file) };
            string xml = Path.Combine(dir, "download.xml"), bin = Path.Combine(dir, "download.bin");
            Serializer.SerializeObj(download, xml, SerializationMethod.AsXML);
            Serializer.SerializeObj(download, bin, SerializationMethod.AsBinary);
            var fromXml = (Download)Serializer.DeSerializeObj(xml, typeof(Download), SerializationMethod.AsXML);
            var fromBin = (Download)Serializer.DeSerializeObj(bin, typeof(Download), SerializationMethod.AsBinary);
            bool readBack = fromXml.Hash == download.Hash && fromBin.Size == download.Size;
            Console.WriteLine("Read back " + fromXml.Name + " (" + StringFormatting.formatSize(fromBin.Size) + "): " + readBack);

            // A configuration file saved and loaded again.
            string conf = Path.Combine(dir, "ExampleSettings.conf");
            File.Delete(conf);
            var settings = new ExampleSettings(conf);
            settings.CheckIntervalMinutes = 15;
            settings.save();
            var loaded = new ExampleSettings(conf);
            bool kept = loaded.CheckIntervalMinutes == 15 && loaded.UpdateServer == settings.UpdateServer;
            Console.WriteLine("Configuration " + conf + ": every " + loaded.CheckIntervalMinutes + " minutes from " + loaded.UpdateServer + "; kept: " + kept);

            return same && changed && readBack && kept ? 0 : 1;
        }
    }
}
