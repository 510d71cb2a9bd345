/*
 * Checks two file and version helpers. The first is a recursive folder copy that overwrites a
 * read-only target and throws on a missing source, followed by a delete that removes the whole
 * tree. The second is the four-part version type's parsing, text form, ordering and equality.
 */
using System;
using System.IO;
using org.fentetix.lorretix.bdtm.utilities;
using Xunit;

namespace FenteTix.Tests.Part001
{
    public class FileAndVersionTests
    {
        [Fact]
        public void FoldersAreCopiedRecursivelyAndDeletedEvenWhenReadOnly()
        {
            // Each run works under its own random temp folder, so runs do not share files.
            string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string src = Path.Combine(root, "src"), dst = Path.Combine(root, "dst");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "a.txt"), "new");
            Directory.CreateDirectory(Path.Combine(dst, "sub"));
            File.WriteAllText(Path.Combine(dst, "sub", "a.txt"), "old");
            // The target copy is made read-only, so a copy with overwrite set must still replace
            // it; the next assertion expects the source's text.
            File.SetAttributes(Path.Combine(dst, "sub", "a.txt"), FileAttributes.ReadOnly);

            FileUtilities.CopyRecursive(src, dst, true);
            Assert.Equal("new", File.ReadAllText(Path.Combine(dst, "sub", "a.txt")));
            Assert.Throws<FileNotFoundException>(() => FileUtilities.CopyRecursive(Path.Combine(root, "none"), dst, true));

            // The test expects the whole root gone after this call, which also cleans up
            // everything the test wrote.
            FileUtilities.deleteAggressive(root);
            Assert.False(Directory.Exists(root));
        }

        [Fact]
        public void VersionsParseAndCompareByTheirParts()
        {
            // A three-part string gets a fourth part of 0. Parts compare as numbers, so 10 against
            // 9 makes 2.10.3 the greater, even though the later parts 30 and 1 are larger.
            var v = new ApplicationVersion("2.10.3");
            Assert.Equal("2.10.3.0", v.ToString());
            Assert.True(v > new ApplicationVersion("2.9.30.1"));
            Assert.True(v == new ApplicationVersion(2, 10, 3, 0));
            Assert.Throws<ArgumentException>(() => new ApplicationVersion("2.x"));
        }
    }
}
