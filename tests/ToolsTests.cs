/*
 * Tests the check-and-repair form and the dialog that adds a simulator, each driven the way a user
 * would drive it. The tests first damage the application database through plain SQL or by
 * overwriting the file. They then read what the form reports line by line from its report box and
 * press its buttons. Afterwards they confirm the result through the program's own data classes.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class ToolsTests : TestBase
    {
        /// <summary>
        /// Runs one statement against the application database file; the tests use it to drop
        /// tables and plant rows that the normal classes would not create.
        /// </summary>
        private static void Execute(string sql)
        {
            using (var command = new SQLiteCommand(sql))
                new SQLiteDatabase(Global.ApplicationDBPath).ExecuteNonQuery(command);
        }

        /// <summary>
        /// The form's findings are read back from this box's lines, one finding per line, so
        /// assertions compare whole arrays in order.
        /// </summary>
        private static string[] Report(CheckAndRepair form)
        {
            return Field<TextBox>(form, "txtReport").Lines;
        }

        [Fact]
        public void CheckShowsWhatIsWrongWithTheDatabase()
        {
            // With nothing altered yet, the report is the single OK line.
            using (var form = new CheckAndRepair())
                Assert.Equal(new[] { Properties.Resources.CheckOk }, Report(form));

            // Deleting the profile leaves its one item behind, which the report counts as one
            // orphan profile item.
            int id = SaveProfile(3, "Europe", "Airport EGLL");
            new Profile(id).Delete();
            // Group 42 does not exist, so this row is the one orphan group item.
            Execute("INSERT INTO SceneryListItems (SceneryGroupId, title) VALUES (42, 'Airport EGLL')");
            Execute("DELETE FROM options");
            using (var form = new CheckAndRepair())
            {
                // The expected order is options first, then profile items, then group items.
                Assert.Equal(new[]
                {
                    Properties.Resources.CheckOptionsMissing,
                    string.Format(Properties.Resources.CheckOrphanProfileItems, 1),
                    string.Format(Properties.Resources.CheckOrphanGroupItems, 1)
                }, Report(form));
            }
        }

        [Fact]
        public void RepairCreatesAMissingTableAndRemovesLeftBehindRows()
        {
            int kept = SaveProfile(3, "Kept", "Airport KSFO");
            int gone = SaveProfile(3, "Gone", "Airport EGLL");
            new Profile(gone).Delete();
            Execute("DROP TABLE SceneryItemGroup");
            using (var form = new CheckAndRepair())
            {
                form.Show();
                // The dropped table and the orphan item from the deleted profile are both reported
                // before repair.
                Assert.Equal(new[] { string.Format(Properties.Resources.CheckTableMissing, "SceneryItemGroup"), string.Format(Properties.Resources.CheckOrphanProfileItems, 1) }, Report(form));
                Field<Button>(form, "btnRepair").PerformClick();
                Assert.Equal(new[] { Properties.Resources.CheckOk }, Report(form));
            }
            // Repair removes only the items of the deleted profile and keeps those of the
            // surviving one.
            Assert.Single(new ProfileItems(kept));
            Assert.Empty(new ProfileItems(gone));
            // Saving a group and listing it proves the dropped table was recreated in a usable
            // form.
            Assert.True(new SceneryItemGroup { simulatorID = 3, Title = "Airports" }.Save());
            Assert.Single(new SceneryGroupList(3));
        }

        [Fact]
        public void AFileThatIsNotADatabaseIsReportedByCheckAndRepair()
        {
            // Overwrites the database with 4096 bytes of generated content that is not a database.
            File.WriteAllBytes(Global.ApplicationDBPath, Enumerable.Range(0, 4096).Select(i => (byte)(i * 7 + 3)).ToArray());
            using (var form = new CheckAndRepair())
            {
                form.Show();
                Assert.Contains(Report(form), line => line.Contains("not a database"));
                Field<Button>(form, "btnRepair").PerformClick();
                // Repair cannot fix such a file, so the same finding is still reported after the
                // click.
                Assert.Contains(Report(form), line => line.Contains("not a database"));
            }
        }

        [Fact]
        public void ASimulatorThatWasNotFoundIsAddedWithItsPathsAndListed()
        {
            AddSimulator(3);
            var screen = new ApplicationScreen();
            screen.Show();
            using (screen)
            {
                Answering(() => Field<ToolStripMenuItem>(screen, "setSimulatorsPathToolStripMenuItem").PerformClick(), form =>
                {
                    // Index 1 corresponds to simulator id 2, as the scenery path check below and
                    // the lookup by id after the dialog show.
                    Field<ComboBox>(form, "comboSimulator").SelectedIndex = 1;
                    Assert.Equal(Global.getSceneryPath(2), Field<TextBox>(form, "txtSceneryPath").Text);
                    Field<TextBox>(form, "txtSceneryPath").Text = SceneryPath;
                    Field<TextBox>(form, "txtAppPath").Text = "/opt/fsx/fsx.exe";
                    Field<Button>(form, "btnOk").PerformClick();
                }, DialogResult.OK);
                Assert.Contains("Microsoft Flight Simulator Steam Edition", Field<ListView>(screen, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            Simulator added = new SimulatorList().Single(s => s.id == 2);
            Assert.Equal(new[] { "FSX:SE", SceneryPath, "/opt/fsx/fsx.exe" }, new[] { added.shortname, added.sceneryLocation, added.appPath });
            // Two simulators exist afterwards: the one added before the dialog opened and the one
            // added through it.
            Assert.Equal(2, new SimulatorList().Count);
        }
    }
}
