/*
 * Lists the backup folder names and, on Restore, copies each backed-up scenery.cfg over the
 * scenery.cfg of the simulator whose id names its subfolder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SceneryProfiler.Properties;

namespace SceneryProfiler
{
    /// <summary>
    /// Lists the backups, newest first, and copies the chosen one back to each simulator's
    /// scenery.cfg location.
    /// </summary>
    public partial class Restore : Form
    {
        public Restore()
        {
            InitializeComponent();
            // Without the backups folder the list stays empty, nothing is selected, and Restore
            // returns at once.
            if (Directory.Exists(Backups.Folder))
            {
                listBackups.Items.AddRange(Directory.GetDirectories(Backups.Folder).Select(Path.GetFileName).OrderByDescending(name => name).ToArray());
            }
            if (listBackups.Items.Count > 0)
            {
                listBackups.SelectedIndex = 0;
            }
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            if (listBackups.SelectedItem == null)
                return;
            string backup = Path.Combine(Backups.Folder, (string)listBackups.SelectedItem);
            foreach (string folder in Directory.GetDirectories(backup))
            {
                // A subfolder matches when its name equals the simulator id as text, e.g. folder
                // "3" goes to simulator 3; subfolders with no match are skipped.
                Simulator simulator = Global.Simulators.FirstOrDefault(s => s.id.ToString() == Path.GetFileName(folder));
                if (simulator != null)
                {
                    // Passing true lets the copy overwrite the existing scenery.cfg.
                    File.Copy(Path.Combine(folder, "scenery.cfg"), simulator.sceneryLocation, true);
                }
            }
            MessageBox.Show(this, Resources.RestoreSuccess, Resources.BackupTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
        }
    }
}
