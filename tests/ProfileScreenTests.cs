/*
 * Exercises the profile editor in EditMode.nouveau and EditMode.edit. The tree lists the
 * simulator's areas under their parents, with stored groups as top nodes, and the checked nodes
 * become the profile's items on OK. The tests read Profiles and ProfileItems back, and also check
 * that Save and Delete report whether the database was written.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class ProfileScreenTests : TestBase
    {
        private static TreeNode Node(ProfileScreen screen, string text)
        {
            // Find matches node Names; Single fails the test when the title is missing or appears
            // twice.
            return Field<TreeView>(screen, "treeView1").Nodes.Find(text, true).Single();
        }

        [Fact]
        public void ANewProfileIsSavedWithItsCheckedItemsAndGroupsAreTopNodes()
        {
            AddSimulator(3);
            var group = new SceneryItemGroup { simulatorID = 3, Title = "Airports" };
            group.Save();
            group.Items.Add(new SceneryListItemGroup { Title = "Airport KSFO", parentItem = "Addon Scenery" });
            group.SaveItems();

            using (var screen = new ProfileScreen(EditMode.nouveau, 3, 0))
            {
                screen.Show();
                // KSFO, stored in the Airports group, appears under that group rather than under
                // Addon Scenery, where EGLL still sits.
                Assert.Equal("Airports", Node(screen, "Airport KSFO").Parent.Text);
                Assert.Equal("Addon Scenery", Node(screen, "Airport EGLL").Parent.Text);
                // Default Terrain, the only area the sample marks Required, is not offered.
                Assert.Empty(Field<TreeView>(screen, "treeView1").Nodes.Find("Default Terrain", true));
                var ok = Field<Button>(screen, "btnOk");
                // OK stays disabled until a name is typed.
                Assert.False(ok.Enabled);

                Field<TextBox>(screen, "txtName").Text = "Europe";
                Assert.True(ok.Enabled);
                Node(screen, "Airport EGLL").Checked = true;
                ok.PerformClick();
                Assert.Equal(DialogResult.OK, screen.DialogResult);
            }
            Profile saved = new Profiles(3).Single();
            Assert.Equal("Europe", saved.name);
            Assert.Equal(new[] { "Airport EGLL" }, new ProfileItems(saved.profileID).Select(i => i.title));
        }

        [Fact]
        public void EditingShowsTheProfileAndCheckingAParentChecksItsChildren()
        {
            AddSimulator(3);
            int id = SaveProfile(3, "Europe", "Airport EGLL");
            using (var screen = new ProfileScreen(EditMode.edit, 3, id))
            {
                screen.Show();
                Assert.Equal("Europe", Field<TextBox>(screen, "txtName").Text);
                Assert.True(Node(screen, "Airport EGLL").Checked);
                Assert.False(Node(screen, "Airport KSFO").Checked);

                TreeNode orbx = Node(screen, "Orbx");
                orbx.Checked = true;
                // After Orbx is checked in code, the screen's own AfterCheck handler is called
                // with ByMouse, as a user's click would raise it.
                Call(screen, "treeView1_AfterCheck", screen, new TreeViewEventArgs(orbx, TreeViewAction.ByMouse));
                Field<TextBox>(screen, "txtName").Text = "Europe West";
                Field<Button>(screen, "btnOk").PerformClick();
            }
            Assert.Equal("Europe West", new Profile(id).name);
            // The checked child of Orbx is stored before EGLL. The edit rewrote the existing
            // profile rather than adding a second one.
            Assert.Equal(new[] { "ORBX!OpenLC Europe", "Airport EGLL" }, new ProfileItems(id).Select(i => i.title));
            Assert.Single(new Profiles(3));
        }

        [Fact]
        public void SavingAndDeletingTellWhetherTheDatabaseWasWritten()
        {
            AddSimulator(3);
            Assert.True(new Profile(SaveProfile(3, "Europe")).Delete());

            // From here on the database path points into a missing folder, so writes fail.
            Global.ApplicationDBPath = Path.Combine(Folder, "missing", "SceneryProfiler.db");
            var profile = new Profile { SimulatorID = 3, name = "Asia" };
            Assert.False(profile.Save());
            // A failed save leaves profileID at 0.
            Assert.Equal(0, profile.profileID);
            using (var screen = new ProfileScreen(EditMode.nouveau, 3, 0))
            {
                screen.Show();
                Field<TextBox>(screen, "txtName").Text = "Asia";
                Field<Button>(screen, "btnOk").PerformClick();
                // When its save fails, the screen does not end with OK.
                Assert.NotEqual(DialogResult.OK, screen.DialogResult);
            }
        }
    }
}
