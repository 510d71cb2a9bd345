/*
 * Checks the updater's configuration in a new temporary folder for each test. An AUMConfiguration
 * built on a path that does not exist yet starts from a default manifest URL. A named URL profile
 * added and selected there is written by save into a second file in the same folder, and a reload
 * selects it again. The built-in Default profile can be neither added again nor removed. The
 * second test checks how AUMPathManager turns the updater folder and the configured folders into
 * install paths.
 */
using System;
using System.IO;
using org.fentetix.lorretix.aum.utilities;
using Xunit;

namespace FenteTix.Tests.Part009
{
    public class UpdateConfigurationTests
    {
        /// <summary>
        /// Makes a uniquely named folder under the temp path, so no two runs share configuration
        /// files, and returns its full path.
        /// </summary>
        static string NewDir()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void ProfilesAreSavedAndLoadedAndReadOnlyOnesAreKept()
        {
            string dir = NewDir();
            string path = Path.Combine(dir, "AUMConfiguration.conf");
            var config = new AUMConfiguration(path);
            Assert.Equal("http://updates.example/client/app/manifest.xml", config.ManifestURL);

            var local = new AUMUrlConfiguration("Local") { ManifestURL = "http://127.0.0.1/app/manifest.xml" };
            config.AddConfiguration(local);
            config.SetCurrentConfiguration("Local");
            config.save();
            // The profiles go to their own file next to the main configuration file.
            Assert.True(File.Exists(Path.Combine(dir, "connectionConfig.conf")));

            // A second instance on the same path reads both files back, so the selection made
            // before saving must survive the round trip.
            var loaded = new AUMConfiguration(path);
            Assert.True(loaded.ContainsDynamic("Local"));
            Assert.Equal("http://127.0.0.1/app/manifest.xml", loaded.ManifestURL);
            // Default is built in: adding a profile with that name or removing it throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => loaded.AddConfiguration(new AUMUrlConfiguration("Default")));
            Assert.Throws<ArgumentException>(() => loaded.RemoveConfiguration("Default"));
            loaded.RemoveConfiguration("Local");
            Assert.Null(loaded.GetConfiguration("Local"));
            // the current profile is gone: the default one is selected again
            Assert.Equal("Default", loaded.SelectedConfiguration.Name);
            // one made in code, with no connection profiles yet, saves without them
            new AUMConfiguration().save();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void InstallPathsAreResolvedFromTheUpdaterFolder()
        {
            string root = NewDir();
            string updater = Directory.CreateDirectory(Path.Combine(root, "updater")).FullName;
            var config = new AUMConfiguration { ClientApplicationRoot = "app", StagingDirectory = "/opt/staging" };
            var paths = new AUMPathManager(updater, config);
            // The install root is the parent of the updater folder: for root/updater it is root.
            Assert.Equal(new DirectoryInfo(root).FullName, paths.FenteTixRootDirectory);
            // A relative client root is joined to the install root.
            Assert.Equal(Path.Combine(new DirectoryInfo(root).FullName, "app"), paths.ClientApplicationRoot);
            // An absolute staging path is returned as given.
            Assert.Equal("/opt/staging", paths.StagingDirectory);
            Directory.Delete(root, true);
        }
    }
}
