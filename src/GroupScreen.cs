/*
 * Lets the user choose a simulator and one of its saved scenery groups, then move scenery entries
 * between an available tree (treeView1) and a selected tree (treeView2) before saving the
 * selection as that group's items. Changing the simulator reloads the group list and rebuilds
 * treeView1 from the simulator's scenery configuration. Changing the group rebuilds treeView1
 * again, fills treeView2 from the group's stored items and prunes those titles from treeView1.
 * Both trees hold headings with leaf entries beneath, and every node's key equals its text, so
 * nodes are located by title through Find. OK writes the group and its items from treeView2, while
 * the delete button removes the group's rows from both database tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Threading;
using System.Data.SQLite;

namespace SceneryProfiler
{
    public partial class GroupScreen : Form
    {
       

        /// <summary>
        /// Binds a dictionary from simulator id to full name, so the combo box shows Value and
        /// reads Key.
        /// </summary>
        BindingSource Sims;
        /// <summary>
        /// Binds group id to title for the current simulator; it is rebuilt on each group reload
        /// and is what the delete button removes the selected row from.
        /// </summary>
        BindingSource Groups;
        /// <summary>
        /// simID picks the simulator that is selected when the form opens.
        /// </summary>
        public GroupScreen(int simID)
        {
            //note we need to pass here the simulator id
            InitializeComponent();
            // The culture manager created below is given this container, so a container must exist
            // before that line runs.
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }

            string sHelpPath = "Scenery Profiler Help_{0}.chm";
            // The current culture's two-letter code, upper-cased, fills the placeholder; a German
            // culture, for example, gives a file name ending in "_DE.chm".
            string sHelpCultureInfo = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper();
            string sHelpFile = string.Format(sHelpPath, sHelpCultureInfo);
            // The shared help class and the help provider are pointed at the same local file, so
            // per-control help and the handlers below open the same file.
            HTMLHelpClass.HelpNamespace = HTMLHelpClass.GetLocalHelpFileName(sHelpFile);
            helpProvider1.HelpNamespace = HTMLHelpClass.GetLocalHelpFileName(sHelpFile);
            // F1 and the title-bar help button both open topic id "10" in that file.
            this.HelpRequested += new HelpEventHandler(About_HelpRequested);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(About_HelpButtonClicked);

            // The culture manager is tied to this form's components container and attached to this
            // form.
            languageBar.cultureManager1 = new Localization.CultureManager(components);
            languageBar.cultureManager1.ManagedControl = this;

            // With no simulators nothing is bound, so the combo box stays empty and no groups or
            // trees are loaded.
            var sims = new SimulatorList();
            if (sims.Count > 0) {
                var bindData = new Dictionary<int, string>();
                foreach (Simulator item in sims) {
                    // When two simulators share an id, only the first one's name is kept.
                    if (!bindData.Keys.Contains(item.id)) {
                        bindData.Add(item.id, item.fullname);
                    }
                }
                // A BindingSource over a dictionary lists KeyValuePair entries, which is why every
                // handler casts SelectedItem to KeyValuePair<int, string>.
                Sims = new BindingSource(bindData, null);
                comboSims.DataSource = Sims;
                comboSims.DisplayMember = "Value";
                comboSims.ValueMember = "Key";
                try {
                    // First throws when no simulator has this id. The catch then logs it and leaves
                    // the combo on its default selection without loading groups.
                    comboSims.SelectedIndex = Sims.IndexOf(bindData.First(s => s.Key == simID));
                    // The handler is called directly so groups and the tree load even when
                    // assigning SelectedIndex raises no change event, as when the wanted simulator
                    // is already at the current index.
                    this.comboSims_SelectedIndexChanged(this, new EventArgs());
               } catch(Exception ex) { Serilog.Log.Error(ex.ToString()); }
            }
        }

        void About_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Help.ShowHelp(this, HTMLHelpClass.HelpNamespace, HelpNavigator.TopicId, "10");
        }

        void About_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, HTMLHelpClass.HelpNamespace, HelpNavigator.TopicId, "10");
        }

        /// <summary>
        /// Rebinds the group list for the selected simulator and then rebuilds treeView1; a null
        /// selection, as when the combo is empty, does nothing.
        /// </summary>
        private void comboSims_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboSims.SelectedItem == null) return;

            Options theOptions = new Options();

            int simID = ((KeyValuePair<int, string>)comboSims.SelectedItem).Key;
            // The data source is cleared first because a bound ListBox does not allow its Items to
            // be cleared.
            groupListBox.DataSource = null;
            groupListBox.Items.Clear();
            SceneryGroupList sceneryGroups = new SceneryGroupList(simID);

            // With no groups the list stays unbound and empty, so SelectedItem is null and the
            // pruning in fillTreeNode1 does nothing.
            if (sceneryGroups.Count > 0)
            {
                var bindData = new Dictionary<int, string>();
                foreach (SceneryItemGroup item in sceneryGroups)
                {
                    // Duplicate group ids keep the first title.
                    if (!bindData.Keys.Contains(item.SceneryGroupID))
                    {
                        bindData.Add(item.SceneryGroupID, item.Title);
                    }
                }
                Groups = new BindingSource(bindData, null);
                groupListBox.DataSource = Groups;
                groupListBox.DisplayMember = "Value";
                groupListBox.ValueMember = "Key";
            }

            // The group list is rebound before the tree is built so that cleanTree prunes against
            // the group that is now selected.
            fillTreeNode1(simID);
        }

        /// <summary>
        /// Reads the simulator's scenery configuration and sorts each entry under a heading in
        /// treeView1, then prunes entries already in the selected group.
        /// </summary>
        private void fillTreeNode1(int simID)
        {
            Options theOptions = new Options();

            treeView1.Nodes.Clear();

            Simulator thisSim = new Simulator(simID);
            var items = new SceneryItems();
            items.getSceneryCfgContent(thisSim.sceneryLocation, simID);

            // The base heading is only added to the tree in expert mode; in normal mode it stays
            // empty and unused.
            TreeNode addonSceneryStructure = new TreeNode("Addon Scenery") { Name = "Addon Scenery" };
            TreeNode baseSceneryStructure = new TreeNode("Base Scenery") { Name = "Base Scenery" };
            TreeNode orbxNode = null;
            TreeNode ftxCentralNode = null;
            Dictionary<string, TreeNode> countryNodes = new Dictionary<string, TreeNode>();
            // One sorter instance orders both trees.
            NodeSorter sorter = new NodeSorter();
            treeView1.TreeViewNodeSorter = sorter;
            treeView2.TreeViewNodeSorter = sorter;

            // A prefix heading exists only when at least one title starts with that prefix, so the
            // loops below reach it only when it is non-null. These checks are case-sensitive, so a
            // title in lower case falls through to the addon heading.
            if (items.Any(i => i.Title.StartsWith("ORBX")))
            {
                orbxNode = new TreeNode("Orbx") { Name = "Orbx" };
            }

            if (items.Any(i => i.Title.StartsWith("FTX")))
            {
                ftxCentralNode = new TreeNode("FTX") { Name = "FTX" };
            }

            // Normal mode drops every entry whose local path begins with "scenery" in any case;
            // expert mode keeps them, but only paths starting "Scenery\" go under the base
            // heading. A path such as "SceneryExtra" is dropped in normal mode and lands under
            // addon in expert mode.
            if (!theOptions.expertMode)
            {
                // Entries are taken in Layer order, and the title prefix checks take priority over
                // the path.
                foreach (SceneryItem thisItem in items.OrderBy(i => i.Layer).Where(t => !t.LocalScenery.StartsWith("scenery", StringComparison.CurrentCultureIgnoreCase)))
                {
                    if (thisItem.Title.StartsWith("FTX"))
                    {
                        ftxCentralNode.Nodes.Add(thisItem.Title, thisItem.Title);
                    }
                    else if (thisItem.Title.StartsWith("ORBX"))
                    {
                        orbxNode.Nodes.Add(thisItem.Title, thisItem.Title);
                    }
                    else
                    {
                        addonSceneryStructure.Nodes.Add(thisItem.Title, thisItem.Title);
                    }
                }
            }
            else
            {
                foreach (SceneryItem item in items.OrderBy(i => i.Layer))
                {
                    if (item.Title.StartsWith("FTX"))
                    {
                        ftxCentralNode.Nodes.Add(item.Title, item.Title);
                    }
                    else if (item.Title.StartsWith("ORBX"))
                    {
                        orbxNode.Nodes.Add(item.Title, item.Title);
                    }
                    else if (item.LocalScenery.StartsWith("Scenery\\", StringComparison.CurrentCultureIgnoreCase))
                    {
                        baseSceneryStructure.Nodes.Add(item.Title, item.Title);
                    }
                    else
                    {
                        addonSceneryStructure.Nodes.Add(item.Title, item.Title);
                    }
                }
            }
            // The base heading is added first, then addon, then the two prefix headings.
            if (theOptions.expertMode && baseSceneryStructure != null)
            {
                baseSceneryStructure.Collapse();
                treeView1.Nodes.Add(baseSceneryStructure);
            }

            if (addonSceneryStructure != null)
            {
                addonSceneryStructure.Collapse();
                treeView1.Nodes.Add(addonSceneryStructure);
            }

            if (orbxNode != null)
            {
                orbxNode.Collapse();
                treeView1.Nodes.Add(orbxNode);
            }

            if (ftxCentralNode != null)
            {
                ftxCentralNode.Collapse();
                treeView1.Nodes.Add(ftxCentralNode);
            }

            // Pruning must follow the headings being added, because it searches treeView1's nodes.
            cleanTree();

            foreach (var countryNode in countryNodes)
            {
                countryNode.Value.Expand();
                treeView1.Nodes.Add(countryNode.Value);
            }

            // ExpandAll overrides the Collapse calls above, so the tree is shown fully open.
            treeView1.ExpandAll();
        }

        /// <summary>
        /// Removes from treeView1 the first node whose key matches each title stored for the
        /// selected group.
        /// </summary>
        private void cleanTree()
        {
            // With no group selected nothing is pruned.
            if (groupListBox.SelectedItem == null) return;
            //the used groups
            KeyValuePair<int, string> item = (KeyValuePair<int, string>)groupListBox.SelectedItem;

            SceneryItemGroup sceneryItemGroup = new SceneryItemGroup(item.Key);
            //remove used items
            foreach (SceneryListItemGroup group in sceneryItemGroup.Items)
            {
                TreeNode[] nodes = treeView1.Nodes.Find(group.Title, true);
                if (nodes.Length > 0)
                {
                    nodes[0].Remove();
                }
            }
        }

        /// <summary>
        /// A null selection disables delete and empties treeView2; otherwise treeView1 is rebuilt
        /// and treeView2 is filled with the group's saved items under their saved parent headings.
        /// </summary>
        private void groupListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (groupListBox.SelectedItem == null)
            {
                btnDeleteGroup.Enabled = false;
                treeView2.Nodes.Clear();
                return;
            }
            int simID = ((KeyValuePair<int, string>)comboSims.SelectedItem).Key;
            fillTreeNode1(simID);

            // The group is loaded by its id, which is the Key of the selected list entry.
            SceneryItemGroup sceneryItemGroup = new SceneryItemGroup(((KeyValuePair<int, string>)groupListBox.SelectedItem).Key);

            treeView2.Nodes.Clear();
            foreach (SceneryListItemGroup group in sceneryItemGroup.Items)
            {
                // A heading is created when its parent text is first seen and reused after that;
                // for example, two saved items A and B under "Addon Scenery" give one heading with
                // A and B beneath it.
                TreeNode[] parentNodes = treeView2.Nodes.Find(group.parentItem, true);
                if (parentNodes.Length == 0)
                {
                    treeView2.Nodes.Add(group.parentItem, group.parentItem).Nodes.Add(group.Title, group.Title);
                }
                else
                {
                    parentNodes[0].Nodes.Add(group.Title, group.Title);
                }
                //remove used items
                TreeNode[] nodes = treeView1.Nodes.Find(group.Title, true);
                if (nodes.Length > 0)
                {
                    nodes[0].Remove();
                }
            }
            treeView1.ExpandAll();
            treeView2.ExpandAll();
            // Delete is enabled only once a group is selected and loaded.
            btnDeleteGroup.Enabled = true;
        }

        private void addBtn_Click(object sender, EventArgs e)
        {
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            ResourceManager resources = new ResourceManager("SceneryProfiler.Properties.Resources", Assembly.GetExecutingAssembly());
            DialogResult result = MessageBox.Show(resources.GetString("GroupDeletion"), resources.GetString("Warning"), MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                try
                {
                    int groupID = ((KeyValuePair<int, string>)groupListBox.SelectedItem).Key;
                    var database = new SQLiteDatabase(Global.ApplicationDBPath);
                    string sqlCommand = "DELETE FROM SceneryListItems WHERE SceneryGroupID = " + groupID;
                    using (var cmd = new SQLiteCommand())
                    {
                        cmd.CommandText = sqlCommand;
                        cmd.CommandType = System.Data.CommandType.Text;
                        database.ExecuteNonQuery(cmd);
                    }
                    sqlCommand = "DELETE FROM SceneryItemGroup WHERE SceneryGroupID = " + groupID;
                    using (var cmd = new SQLiteCommand())
                    {
                        cmd.CommandText = sqlCommand;
                        cmd.CommandType = System.Data.CommandType.Text;
                        database.ExecuteNonQuery(cmd);
                    }
                    Groups.RemoveAt(groupListBox.SelectedIndex);
                }
                catch (Exception ex)
                {
                    Serilog.Log.Error(ex.ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// Each top-level heading in treeView1 that is checked, or that has a checked child, is
        /// moved into treeView2.
        /// </summary>
        private void btn_addtoprofile_Click(object sender, EventArgs e)
        {
            foreach (TreeNode treeNode in treeView1.Nodes)
            {
                if (treeNode.Checked || hasCheckedNodes(treeNode))
                {
                    MoveToSelection(treeNode, treeView2.Nodes);
                }
            }
        }

        /// <summary>
        /// Looks one level down only, at the direct children.
        /// </summary>
        private bool hasCheckedNodes(TreeNode tSource)
        {
            foreach (TreeNode node in tSource.Nodes)
            {
                if (node.Checked) return true;
            }
            return false;
        }

        private bool hasCheckedNodes(TreeNodeCollection tSource)
        {
            foreach (TreeNode node in tSource)
            {
                if (node.Checked) return true;
                if (node.Nodes.Count > 0 && hasCheckedNodes(node.Nodes)) return true;
            }
            return false;
        }

        /// <summary>
        /// Finds or creates the heading in treeView2 by its text, always at the top level, then
        /// moves the checked children under it. A checked heading with no checked children still
        /// produces an empty heading in treeView2, and the heading itself stays in treeView1.
        /// </summary>
        private void MoveToSelection(TreeNode tSource, TreeNodeCollection tDest)
        {
            if (tSource.Checked || hasCheckedNodes(tSource))
            {
                TreeNode aNode = null;
                if (treeView2.Nodes.Find(tSource.Text, true).Length == 0)
                {
                    aNode = treeView2.Nodes.Add(tSource.Text, tSource.Text);
                }
                else
                {
                    aNode = treeView2.Nodes.Find(tSource.Text, true)[0];
                }
                for (int i = 0; i < tSource.Nodes.Count; i++)
                {
                    TreeNode node = tSource.Nodes[i];
                    if (node.Checked)
                    {
                        // A title already present anywhere in treeView2 is not added again, but it
                        // is still removed from treeView1.
                        if (treeView2.Nodes.Find(node.Text, true).Length == 0)
                        {
                            aNode.Nodes.Add(node.Text, node.Text);
                        }
                        node.Remove();
                        // After Remove the later siblings shift down by one, so the index steps
                        // back; with children [A checked, B checked, C], i=0 removes A, B moves to
                        // index 0 and is checked on the next pass.
                        i--;
                    }
                }
            }
            // OK is enabled only when a group is selected and treeView2 has at least one heading.
            btnOk.Enabled = !string.IsNullOrWhiteSpace(groupListBox.Text) && treeView2.Nodes.Count > 0;
        }

        /// <summary>
        /// Moves checked children of a treeView2 heading back to treeView1, under a heading with
        /// the same text, which is created at the top of tDest when it is missing.
        /// </summary>
        private void RemoveFromSelection(TreeNode tSource, TreeNodeCollection tDest)
        {
            if (tSource.Checked || hasCheckedNodes(tSource))
            {
                for (int i = 0; i < tSource.Nodes.Count; i++)
                {
                    TreeNode node = tSource.Nodes[i];
                    if (node.Checked)
                    {
                        // A title that treeView1 already holds is not duplicated, but it is still
                        // removed from treeView2.
                        if (treeView1.Nodes.Find(node.Text, true).Length == 0)
                        {
                            TreeNode aNode;
                            var nodes = treeView1.Nodes.Find(tSource.Text, true);
                            if (nodes.Length == 0)
                            {
                                aNode = tDest.Add(tSource.Text, tSource.Text);
                            }
                            else
                            {
                                aNode = nodes[0];
                            }
                            aNode.Nodes.Add(node.Text, node.Text);
                        }
                        node.Remove();
                        i--;
                    }
                }
                // The heading leaves treeView2 only when it is itself checked; an unchecked
                // heading whose children all moved stays, empty.
                if (tSource.Checked)
                {
                    tSource.Remove();
                }
            }
        }

        private void btn_removefromprofile_Click(object sender, EventArgs e)
        {
            if (treeView2.Nodes.Count == 0)
                return;
            // A copy is enumerated, since RemoveFromSelection removes checked parents from the tree.
            foreach (TreeNode treeNode in treeView2.Nodes.Cast<TreeNode>().ToList())
            {
                if (treeNode.Checked || hasCheckedNodes(treeNode))
                {
                    RemoveFromSelection(treeNode, treeView1.Nodes);
                }
            }
            // The tree is cleared only once no parent has items left.
            if (!treeView2.Nodes.Cast<TreeNode>().Any(n => n.Nodes.Count > 0))
            {
                treeView2.Nodes.Clear();
            }
            // Same rule as after adding: a selected group and a non-empty treeView2.
            btnOk.Enabled = !string.IsNullOrWhiteSpace(groupListBox.Text) && treeView2.Nodes.Count > 0;
        }

        /// <summary>
        /// Rebuilds the group's item list from treeView2's two levels and saves it; when treeView2
        /// is empty nothing is written and the form just closes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (treeView2.Nodes.Count > 0)
            {
                KeyValuePair<int, string> item = (KeyValuePair<int, string>)groupListBox.SelectedItem;
                int groupID = item.Key;

                SceneryItemGroup sceneryItemGroup = new SceneryItemGroup(groupID);

                // The loaded items are cleared so that the list holds only what treeView2 now
                // shows.
                sceneryItemGroup.Items.Clear();

                foreach (TreeNode group in treeView2.Nodes)
                {
                    foreach (TreeNode node in group.Nodes)
                    {
                        // Each leaf becomes an item, with its heading's text as parentItem; this
                        // is what groupListBox_SelectedIndexChanged uses to rebuild the headings.
                        var sceneryItemGroupItem = new SceneryListItemGroup()
                        { SceneryGroupID = groupID, Title = node.Text, parentItem = group.Text };
                        sceneryItemGroup.Items.Add(sceneryItemGroupItem);
                    }
                }
                // The group row is written before its items, which are written only if it was.
                if (sceneryItemGroup.Save())
                {
                    sceneryItemGroup.SaveItems();
                }
            }
            this.Close();
        }

        /// <summary>
        /// Sets the checked state on every descendant, recursing through all levels.
        /// </summary>
        private void CheckAllChildNodes(TreeNode treeNode, bool nodeChecked)
        {
            foreach (TreeNode node in treeNode.Nodes)
            {
                node.Checked = nodeChecked;
                if (node.Nodes.Count > 0)
                {
                    this.CheckAllChildNodes(node, nodeChecked);
                }
            }
        }

        private void treeView2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checks set from code arrive with Action Unknown, so this guard stops each child's
            // AfterCheck from starting another cascade; CheckAllChildNodes already recurses on its
            // own.
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    /* Calls the CheckAllChildNodes method, passing in the current 
                    Checked value of the TreeNode whose checked state changed. */
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }

        /// <summary>
        /// Same cascade rule as treeView2: a user check on a heading checks or unchecks everything
        /// beneath it.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    /* Calls the CheckAllChildNodes method, passing in the current 
                    Checked value of the TreeNode whose checked state changed. */
                    this.CheckAllChildNodes(e.Node, e.Node.Checked);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The form also closes through CancelButton and the button's Cancel dialog result.
            this.Close();
        }

        /// <summary>
        /// Asks for confirmation, then deletes the group's item rows before the group row, and
        /// removes the entry from the bound list.
        /// </summary>
        private void btnDeleteGroup_Click(object sender, EventArgs e)
        {
            ResourceManager resources = new ResourceManager("SceneryProfiler.Properties.Resources", Assembly.GetExecutingAssembly());
            DialogResult result = MessageBox.Show(resources.GetString("GroupDeletion"), resources.GetString("Warning"), MessageBoxButtons.OKCancel);
            if (result == DialogResult.OK)
            {
                try
                {
                    // groupID is an int, so the text built below is a plain number comparison,
                    // such as "... WHERE SceneryGroupID = 7".
                    int groupID = ((KeyValuePair<int, string>)groupListBox.SelectedItem).Key;
                    var database = new SQLiteDatabase(Global.ApplicationDBPath);
                    string sqlCommand = "DELETE FROM SceneryListItems WHERE SceneryGroupID = " + groupID;
                    using (var cmd = new SQLiteCommand())
                    {
                        cmd.CommandText = sqlCommand;
                        cmd.CommandType = System.Data.CommandType.Text;
                        database.ExecuteNonQuery(cmd);
                    }
                    sqlCommand = "DELETE FROM SceneryItemGroup WHERE SceneryGroupID = " + groupID;
                    using (var cmd = new SQLiteCommand())
                    {
                        cmd.CommandText = sqlCommand;
                        cmd.CommandType = System.Data.CommandType.Text;
                        database.ExecuteNonQuery(cmd);
                    }
                    Groups.RemoveAt(groupListBox.SelectedIndex);
                }
                catch (Exception ex)
                {
                    // Any failure, including a null selection cast, is logged and leaves the list
                    // unchanged.
                    Serilog.Log.Error(ex.ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// Asks for a name and saves a new group for the current simulator; on a successful save
        /// the group list and tree are reloaded.
        /// </summary>
        private void btnGroupAdd_Click(object sender, EventArgs e)
        {
            GroupName groupName = new GroupName();
            groupName.txtGroupName.Text = string.Empty;
            if (groupName.ShowDialog() == DialogResult.OK)
            {
                int simID = ((KeyValuePair<int, string>)comboSims.SelectedItem).Key;
                SceneryItemGroup sceneryItemGroup = new SceneryItemGroup();
                sceneryItemGroup.Title = groupName.txtGroupName.Text;
                sceneryItemGroup.simulatorID = simID;
                if (sceneryItemGroup.Save())
                {
                    // Calling the simulator handler rebinds the group list, so the new group
                    // appears in it.
                    comboSims_SelectedIndexChanged(sender, e);
                }
            }
        }
    }
}
