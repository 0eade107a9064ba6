/*
 * Checks that Backups copies each simulator's scenery.cfg into a folder named after its id and
 * reports a copy that fails. It also checks that the Restore dialog puts a chosen copy back, and
 * that Start takes a backup only when backupOnStartup is on.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class BackupTests : TestBase
    {
        private static string[] BackupFiles()
        {
            // Before the first backup the folder may not exist yet, and that counts as having no
            // backups.
            return Directory.Exists(Backups.Folder) ? Directory.GetFiles(Backups.Folder, "scenery.cfg", SearchOption.AllDirectories) : new string[0];
        }

        [Fact]
        public void BackupCopiesEachSimulatorsSceneryCfgUnderItsId()
        {
            AddSimulator(3);
            Assert.True(new Backups().BackupNow());
            string copy = BackupFiles().Single();
            Assert.Equal("3", Path.GetFileName(Path.GetDirectoryName(copy)));
            Assert.Equal(SceneryCfg, File.ReadAllText(copy));
        }

        [Fact]
        public void ABackupThatCannotBeTakenIsReportedAsFailed()
        {
            AddSimulator(3);
            // Without scenery.cfg there is nothing to copy, so BackupNow must return false.
            File.Delete(SceneryPath);
            Assert.False(new Backups().BackupNow());
        }

        [Fact]
        public void RestoreCopiesTheChosenBackupBack()
        {
            AddSimulator(3);
            new Backups().BackupNow();
            File.WriteAllText(SceneryPath, "changed");
            using (var restore = new Restore())
            {
                restore.Show();
                Assert.Single(Field<ListBox>(restore, "listBackups").Items);
                // The single OK closes the message shown after restoring, whose title begins with
                // the BackupTitle text.
                var said = Answering(() => Field<Button>(restore, "btnRestore").PerformClick(), DialogResult.OK);
                Assert.StartsWith(Properties.Resources.BackupTitle, said.Single());
            }
            Assert.Equal(SceneryCfg, File.ReadAllText(SceneryPath));
        }

        [Fact]
        public void StartTakesABackupWhenTheOptionIsOn()
        {
            AddSimulator(3);
            // Both starts run with firstRun off; the first, with backupOnStartup off, must leave
            // no backup behind.
            SetOptions(o => { o.firstRun = false; o.backupOnStartup = false; });
            Program.Start();
            Assert.Empty(BackupFiles());

            SetOptions(o => o.backupOnStartup = true);
            Program.Start();
            Assert.Single(BackupFiles());
        }
    }
}
