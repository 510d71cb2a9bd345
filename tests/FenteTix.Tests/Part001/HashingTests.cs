/*
 * Checks that a file and a string with the same text give the same hash, both in the default
 * algorithm and in SHA-256, that compareHash notices a one-letter change, and that hashing a
 * deleted file throws.
 */
using System.IO;
using org.fentetix.lorretix.bdtm.utilities;
using Xunit;

namespace FenteTix.Tests.Part001
{
    public class HashingTests
    {
        [Fact]
        public void FileAndStringHashesAgreeAndDetectChanges()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "abc");
            // SHA1("abc") is a well-known value.
            Assert.Equal("qZk+NkcGgWq6PiVxeFDCbJzQ2J0=", FileHasher.hashFile(path));
            Assert.Equal(FileHasher.hashString("abc", HashingAlgorithms.SHA256), FileHasher.hashFile(path, HashingAlgorithms.SHA256));
            Assert.True(FileHasher.compareHash(path, FileHasher.hashString("abc")));
            // Changing one letter makes the stored hash stale, so compareHash must report a
            // mismatch.
            File.WriteAllText(path, "abd");
            Assert.False(FileHasher.compareHash(path, FileHasher.hashString("abc")));
            File.Delete(path);
            Assert.Throws<FileNotFoundException>(() => FileHasher.hashFile(path));
        }
    }
}
