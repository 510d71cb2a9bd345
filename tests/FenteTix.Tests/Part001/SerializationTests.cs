/*
 * Round-trips a small object through a file with each serialization method. It checks that binary
 * and SOAP reads refuse a file holding another type, that the signed serializer rejects an edited
 * file, and that a configuration file subclass saves and reloads its public fields. Each test
 * writes to its own temp file or folder and deletes it at the end.
 */
using System;
using System.IO;
using System.Security;
using org.fentetix.lorretix.bdtm.utilities;
using Xunit;

namespace FenteTix.Tests.Part001
{
    /// <summary>
    /// Binary and SOAP formatters need the Serializable attribute; public fields are what the XML
    /// serializer writes.
    /// </summary>
    [Serializable]
    public class Sample
    {
        public string Name;
        public int Count;
    }

    public class SampleConfig : ConfigurationFile
    {
        /// <summary>
        /// The field initialiser gives Server its default, which a configuration built from a path
        /// with no file is expected to keep.
        /// </summary>
        public string Server = "none";
        public int Port;
        public SampleConfig() { }
        public SampleConfig(string path) : base(path) { }
    }

    public class SerializationTests
    {
        [Theory]
        [InlineData(SerializationMethod.AsBinary)]
        [InlineData(SerializationMethod.AsSOAPMsg)]
        [InlineData(SerializationMethod.AsXML)]
        public void EachMethodRoundTripsThroughAFile(SerializationMethod method)
        {
            string path = Path.GetTempFileName();
            Serializer.SerializeObj(new Sample { Name = "unit 7", Count = 3 }, path, method);
            var back = (Sample)Serializer.DeSerializeObj(path, typeof(Sample), method);
            Assert.Equal("unit 7", back.Name);
            Assert.Equal(3, back.Count);
            File.Delete(path);
        }

        [Theory]
        [InlineData(SerializationMethod.AsBinary)]
        [InlineData(SerializationMethod.AsSOAPMsg)]
        public void AFileHoldingAnotherTypeThanTheOneAskedForIsRefused(SerializationMethod method)
        {
            string path = Path.GetTempFileName();
            // A Uri is written where a Sample is expected; the read must raise
            // SerializationException rather than hand back an object of the wrong type.
            Serializer.SerializeObj(new Uri("http://example.org/"), path, method);
            Assert.Throws<System.Runtime.Serialization.SerializationException>(() => Serializer.DeSerializeObj(path, typeof(Sample), method));
            File.Delete(path);
        }

        [Fact]
        public void SignedFileVerifiesAndATamperedOneIsRefused()
        {
            string path = Path.GetTempFileName();
            var signer = new SignedSerializer();
            signer.SignedSerializeObj(new Sample { Name = "manifest", Count = 1 }, path);
            Assert.Equal("manifest", ((Sample)signer.SignedDeSerializeObj(path, typeof(Sample))).Name);

            // The file is edited as text by replacing the stored name, so the test relies on the
            // field value being readable in the signed file; after the edit the signature no
            // longer matches.
            File.WriteAllText(path, File.ReadAllText(path).Replace("manifest", "forged"));
            Assert.Throws<SecurityException>(() => signer.SignedDeSerializeObj(path, typeof(Sample)));
            File.Delete(path);
        }

        [Fact]
        public void ConfigurationFileSavesAndLoadsItsMembers()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string path = Path.Combine(dir, "sample.conf");
            // The folder was just created with a random name, so the file cannot exist yet.
            var missing = new SampleConfig(path);   // no file yet: defaults stay
            Assert.Equal("none", missing.Server);
            missing.Server = "127.0.0.1";
            missing.Port = 8080;
            missing.save();

            var loaded = new SampleConfig(path);
            Assert.Equal("127.0.0.1", loaded.Server);
            Assert.Equal(8080, loaded.Port);
            // Changing to a path inside a folder that does not exist throws FileNotFoundException.
            Assert.Throws<FileNotFoundException>(() => loaded.changeFileName(Path.Combine(dir, "no-such-dir", "x.conf")));
            Directory.Delete(dir, true);
        }
    }
}
