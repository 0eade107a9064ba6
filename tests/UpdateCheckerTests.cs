/*
 * Tests the update checker against version files and installers written to the test folder and
 * reached through file URIs, so no network is used. Each test builds a version file, runs the
 * checker or its static read and download helpers, and inspects the results. Where dialogs appear,
 * it answers them and collects their titles. Dispose removes the temporary download folders that
 * appeared during the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class UpdateCheckerTests : TestBase
    {
        /// <summary>
        /// Snapshot taken when the test instance is created, so Dispose only considers folders that
        /// appeared after it.
        /// </summary>
        private readonly string[] tempFolders = Directory.GetDirectories(Path.GetTempPath());

        /// <summary>
        /// Removes the folders that the downloads made under the temporary folder, each named by a
        /// Guid and holding at most the installer.
        /// </summary>
        public override void Dispose()
        {
            foreach (string folder in Directory.GetDirectories(Path.GetTempPath()).Except(tempFolders))
            {
                if (Guid.TryParseExact(Path.GetFileName(folder), "N", out _) && Directory.GetFiles(folder).All(f => Path.GetFileName(f).StartsWith("Setup.exe")))
                    Directory.Delete(folder, true);
            }
            base.Dispose();
        }

        private string VersionFile(Version version)
        {
            string installer = Path.Combine(Folder, "Setup.exe");
            File.WriteAllText(installer, "installer");
            string path = Path.Combine(Folder, "version.txt");
            // The file holds two lines, the version and the installer's URI; for version 99.0 the
            // first line is "99.0".
            File.WriteAllText(path, version + "\n" + new Uri(installer).AbsoluteUri + "\n");
            return new Uri(path).AbsoluteUri;
        }

        /// <summary>
        /// Shows a main screen for the checker to use and returns the titles of the dialogs it
        /// raised, answered in the given order.
        /// </summary>
        private static System.Collections.Generic.List<string> Check(string url, params DialogResult[] answers)
        {
            using (var screen = new ApplicationScreen())
            {
                screen.Show();
                return Answering(() => new UpdateChecker(screen, url).Run(), answers);
            }
        }

        [Fact]
        public void ANewerVersionAsksThenDownloadsTheInstaller()
        {
            // Yes accepts the download and No answers the second question; both dialogs carry the
            // update title.
            var asked = Check(VersionFile(new Version(99, 0)), DialogResult.Yes, DialogResult.No);
            Assert.Equal(2, asked.Count);
            Assert.All(asked, title => Assert.StartsWith(Properties.Resources.CheckUpdate, title));
        }

        [Fact]
        public void TheSameVersionAsksNothing()
        {
            Version current = typeof(UpdateChecker).Assembly.GetName().Version;
            string url = VersionFile(current);
            Assert.Equal(current, UpdateChecker.ReadVersion(url).latestVersion);
            // A matching version raises no dialog even though an answer is offered.
            Assert.Empty(Check(url, DialogResult.Yes));
        }

        [Fact]
        public void AnUnreadableVersionFileIsAnErrorAndAsksNothing()
        {
            string missing = new Uri(Path.Combine(Folder, "missing.txt")).AbsoluteUri;
            // Both a file that does not exist and one with unparsable content set the error flag.
            Assert.True(UpdateChecker.ReadVersion(missing).error);
            File.WriteAllText(Path.Combine(Folder, "missing.txt"), "not a version");
            Assert.True(UpdateChecker.ReadVersion(missing).error);
            Assert.Empty(Check(missing, DialogResult.Yes));
        }

        [Fact]
        public void TheInstallerIsDownloadedToATemporaryFile()
        {
            DownloadedVersionInfo info = UpdateChecker.ReadVersion(VersionFile(new Version(99, 0)));
            DownloadInstallerInfo installer = UpdateChecker.DownloadInstaller(info.installerUrl);
            Assert.False(installer.error);
            Assert.Equal("installer", File.ReadAllText(installer.path));
            // A URI to a file that does not exist reports an error instead of a path.
            Assert.True(UpdateChecker.DownloadInstaller(info.installerUrl + ".missing").error);
        }
    }
}
