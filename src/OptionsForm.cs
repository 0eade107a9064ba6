/*
 * Loads the stored options once, when the dialog opens, and copies them into the combo box and
 * check boxes. OK copies the controls back, saves, and closes with OK. Cancel closes without
 * saving.
 */
using System;
using System.Windows.Forms;

namespace SceneryProfiler
{
    /// <summary>
    /// Shows the stored options; OK saves them, Cancel leaves them as they were.
    /// </summary>
    public partial class OptionsForm : Form
    {
        private readonly Options options = new Options();

        public OptionsForm()
        {
            InitializeComponent();
            comboLanguage.SelectedItem = options.culture;
            chkBackupOnStartup.Checked = options.backupOnStartup;
            chkKeepOrbX.Checked = options.keepOrbXAlive;
            chkKeepFTX.Checked = options.keepFTXAlive;
            chkLaunchSimulator.Checked = options.launchSimulator;
            chkRefresh.Checked = options.refreshim;
            chkExpertMode.Checked = options.expertMode;
            chkKeepBase.Checked = options.keepBaseActive;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Nothing is selected when the stored culture matched neither list entry at load, and
            // the ?? then keeps that stored value rather than writing null.
            options.culture = (string)comboLanguage.SelectedItem ?? options.culture;
            options.backupOnStartup = chkBackupOnStartup.Checked;
            options.keepOrbXAlive = chkKeepOrbX.Checked;
            options.keepFTXAlive = chkKeepFTX.Checked;
            options.launchSimulator = chkLaunchSimulator.Checked;
            options.refreshim = chkRefresh.Checked;
            options.expertMode = chkExpertMode.Checked;
            options.keepBaseActive = chkKeepBase.Checked;
            options.Save();
            // btnOk has no DialogResult of its own, so this assignment after Save is what closes
            // the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
