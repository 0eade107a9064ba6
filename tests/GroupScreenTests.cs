/*
 * Drives the group editor for simulator 3. Scenery moves between the left tree (treeView1) and the
 * group tree (treeView2) by checking nodes and pressing the add and remove buttons, and OK writes
 * the group's items. SaveGroup writes groups and items directly so a test can start from a stored
 * group. The tests then read SceneryGroupList and SceneryItemGroup back to see what the screen
 * stored.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class GroupScreenTests : TestBase
    {
        private static GroupScreen Open(int simID)
        {
            var screen = new GroupScreen(simID);
            screen.Show();
            return screen;
        }

        private static TreeNode Node(GroupScreen screen, string tree, string text)
        {
            // TreeNodeCollection.Find matches node Names, not texts, so this relies on the screen
            // naming nodes after their titles. SingleOrDefault returns null once the node has left
            // the tree and throws if two nodes match.
            return Field<TreeView>(screen, tree).Nodes.Find(text, true).SingleOrDefault();
        }

        private static int SaveGroup(string title, params string[] items)
        {
            // The group is saved first so it has a SceneryGroupID before its items are saved under
            // it; each item is placed under Addon Scenery.
            var group = new SceneryItemGroup { simulatorID = 3, Title = title };
            group.Save();
            group.Items.AddRange(items.Select(i => new SceneryListItemGroup { Title = i, parentItem = "Addon Scenery" }));
            group.SaveItems();
            return group.SceneryGroupID;
        }

        [Fact]
        public void AddingAGroupAsksItsNameAndListsIt()
        {
            AddSimulator(3);
            using (var screen = Open(3))
            {
                // The fill step types the name into the GroupName dialog before OK is given.
                Answering(() => Field<Button>(screen, "btnGroupAdd").PerformClick(),
                    form => ((GroupName)form).txtGroupName.Text = "Airports", DialogResult.OK);
                var list = Field<ListBox>(screen, "groupListBox");
                Assert.Equal("Airports", list.GetItemText(list.Items[0]));
            }
            Assert.Equal("Airports", new SceneryGroupList(3).Single().Title);
        }

        [Fact]
        public void MovedSceneryIsSavedWithTheGroupAndShownAgain()
        {
            AddSimulator(3);
            int id = SaveGroup("Airports");
            using (var screen = Open(3))
            {
                Node(screen, "treeView1", "Airport EGLL").Checked = true;
                Node(screen, "treeView1", "Airport KSFO").Checked = true;
                Field<Button>(screen, "btn_addtoprofile").PerformClick();
                // Moved items leave the left tree.
                Assert.Null(Node(screen, "treeView1", "Airport EGLL"));

                Node(screen, "treeView2", "Airport KSFO").Checked = true;
                Field<Button>(screen, "btn_removefromprofile").PerformClick();
                // KSFO goes back to the left tree, so only EGLL is left in the group when OK saves
                // it.
                Assert.NotNull(Node(screen, "treeView1", "Airport KSFO"));
                Field<Button>(screen, "btnOk").PerformClick();
            }
            var saved = new SceneryItemGroup(id).Items.Single();
            Assert.Equal(new[] { "Airport EGLL", "Addon Scenery" }, new[] { saved.Title, saved.parentItem });

            // When the screen is reopened, the stored item is shown in the group under its stored
            // parent and is not offered on the left.
            using (var screen = Open(3))
            {
                Assert.Equal("Addon Scenery", Node(screen, "treeView2", "Airport EGLL").Parent.Text);
                Assert.Null(Node(screen, "treeView1", "Airport EGLL"));
            }
        }

        [Fact]
        public void RemovingKeepsOtherParentsAndCheckedParentsAllLeave()
        {
            AddSimulator(3);
            SaveGroup("Airports");
            using (var screen = Open(3))
            {
                var groupTree = Field<TreeView>(screen, "treeView2");
                Node(screen, "treeView1", "Airport EGLL").Checked = true;
                Node(screen, "treeView1", "FTX Central").Checked = true;
                Field<Button>(screen, "btn_addtoprofile").PerformClick();

                // Removing EGLL alone must keep FTX Central, which was added from another area, in
                // the group tree.
                Node(screen, "treeView2", "Airport EGLL").Checked = true;
                Field<Button>(screen, "btn_removefromprofile").PerformClick();
                Assert.NotNull(Node(screen, "treeView2", "FTX Central"));

                // Every child and its parent in the group tree gets checked, children before their
                // parent. The nodes are collected into a list first, so the loop does not walk the
                // tree while checking it.
                foreach (TreeNode node in groupTree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Append(n)).ToList())
                {
                    node.Checked = true;
                }
                Field<Button>(screen, "btn_removefromprofile").PerformClick();
                Assert.Empty(groupTree.Nodes);
                // With every node checked, the group tree empties and FTX Central returns to the
                // left tree.
                Assert.NotNull(Node(screen, "treeView1", "FTX Central"));
            }
        }

        [Fact]
        public void AGroupThatCannotBeStoredIsReportedAndKeepsNoId()
        {
            // The database path points into a folder that does not exist, so the save cannot be
            // written.
            Global.ApplicationDBPath = Path.Combine(Folder, "missing", "SceneryProfiler.db");
            var group = new SceneryItemGroup { simulatorID = 3, Title = "Airports" };
            Assert.False(group.Save());
            Assert.Equal(0, group.SceneryGroupID);
        }

        [Fact]
        public void CheckingAParentChecksItsChildren()
        {
            AddSimulator(3);
            using (var screen = Open(3))
            {
                TreeNode parent = Node(screen, "treeView1", "Addon Scenery");
                parent.Checked = true;
                // Setting Checked in code raises AfterCheck with TreeViewAction.Unknown, so the
                // test raises it again with ByMouse, as a user's click would.
                typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(parent.TreeView, new object[] { new TreeViewEventArgs(parent, TreeViewAction.ByMouse) });
                Assert.All(parent.Nodes.Cast<TreeNode>(), node => Assert.True(node.Checked));
            }
        }

        [Fact]
        public void DeletingAGroupRemovesItAndItsItems()
        {
            AddSimulator(3);
            int id = SaveGroup("Airports", "Airport EGLL");
            using (var screen = Open(3))
            {
                // OK answers the delete confirmation.
                Answering(() => Field<Button>(screen, "btnDeleteGroup").PerformClick(), DialogResult.OK);
                Assert.Empty(Field<ListBox>(screen, "groupListBox").Items);
            }
            Assert.Empty(new SceneryGroupList(3));
            // The group's item rows are deleted along with it.
            Assert.Empty(new SceneryItemGroup(id).Items);
        }
    }
}
