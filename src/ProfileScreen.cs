/*
 * Lets the user name a profile and tick the scenery it turns on for one simulator. When editing,
 * the constructor loads the profile and its stored items; otherwise it starts an empty profile for
 * the simulator. It then builds a two-level tree from the simulator's scenery.cfg, with stored
 * titles already ticked. OK saves the profile first, so it has an id, then saves one item per
 * ticked leaf while the language bar shows progress.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SceneryProfiler
{
    public enum EditMode
    {
        nouveau,
        edit
    }

    /// <summary>
    /// Creates a profile (EditMode.nouveau) or edits one: its name and the scenery it turns on.
    /// </summary>
    public partial class ProfileScreen : Form
    {
        private readonly int simID;
        private readonly Profile profile;

        public ProfileScreen(EditMode mode, int simID, int profileID)
        {
            InitializeComponent();
            if (components == null)
            {
                components = new System.ComponentModel.Container();
            }
            // The language bar's culture manager gets the form's component container, which is
            // created above when it is null, and it manages this form.
            languageBar.cultureManager1 = new Localization.CultureManager(components);
            languageBar.cultureManager1.ManagedControl = this;

            this.simID = simID;
            // This stays empty for a new profile, so no node starts ticked.
            ProfileItems selected = new ProfileItems();
            if (mode == EditMode.edit)
            {
                profile = new Profile(profileID);
                selected = new ProfileItems(profileID);
                txtName.Text = profile.name;
            }
            else
            {
                profile = new Profile { SimulatorID = simID };
            }
            fillTree(selected);
        }

        /// <summary>
        /// Each scenery group is a top node holding its items; the other items go under the top
        /// nodes that GroupScreen uses. Base scenery is listed in expert mode only.
        /// </summary>
        private void fillTree(ProfileItems selected)
        {
            Options theOptions = new Options();
            Simulator thisSim = new Simulator(simID);
            var items = new SceneryItems();
            items.getSceneryCfgContent(thisSim.sceneryLocation, simID);
            SceneryGroupList groups = new SceneryGroupList(simID);

            foreach (SceneryItem item in items.OrderBy(i => i.Layer))
            {
                // Any path that begins with "scenery" in any case, such as Scenery\World, is
                // hidden unless expert mode is on.
                if (!theOptions.expertMode && item.LocalScenery.StartsWith("scenery", StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                // Exists gives the name of the group that holds this title, or an empty string. An
                // empty string sends the item to a default node chosen by prefix.
                string parent = groups.Exists(item.Title);
                if (parent.Length == 0)
                {
                    // The Base Scenery branch is reached only in expert mode, since those paths
                    // were skipped above otherwise.
                    if (item.Title.StartsWith("FTX"))
                        parent = "FTX";
                    else if (item.Title.StartsWith("ORBX"))
                        parent = "Orbx";
                    else if (item.LocalScenery.StartsWith("Scenery\\", StringComparison.CurrentCultureIgnoreCase))
                        parent = "Base Scenery";
                    else
                        parent = "Addon Scenery";
                }
                // A top node's key is its text, so a later item of the same group finds that node
                // instead of adding another.
                TreeNode[] found = treeView1.Nodes.Find(parent, false);
                TreeNode parentNode = found.Length > 0 ? found[0] : treeView1.Nodes.Add(parent, parent);
                // Ticking a node from code raises AfterCheck with an Unknown action, so the tick
                // does not spread to child nodes.
                parentNode.Nodes.Add(item.Title, item.Title).Checked = selected.Any(p => p.title == item.Title);
            }
            treeView1.ExpandAll();
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            btnOk.Enabled = !string.IsNullOrWhiteSpace(txtName.Text);
        }

        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only user clicks recurse, as in GroupScreen.
            if (e.Action != TreeViewAction.Unknown)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = e.Node.Checked;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            profile.name = txtName.Text;
            // Without a stored profile its items would go under profileID 0, so the dialog stays.
            if (!profile.Save())
            {
                return;
            }

            ProfileItems items = new ProfileItems();
            foreach (TreeNode group in treeView1.Nodes)
            {
                foreach (TreeNode node in group.Nodes)
                {
                    if (node.Checked)
                    {
                        items.Add(new ProfileItem { profileID = profile.profileID, title = node.Text });
                    }
                }
            }
            ToolStripProgressBar progress = languageBar.toolStripProgressBar;
            progress.Value = 0;
            // This keeps Maximum at least 1, so with no ticked items it is 1 rather than 0.
            progress.Maximum = Math.Max(items.Count, 1);
            progress.Visible = true;
            items.Save(progress);
            progress.Visible = false;

            DialogResult = DialogResult.OK;
        }
    }
}
