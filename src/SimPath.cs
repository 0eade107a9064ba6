/*
 * Lets the user pick a simulator, shows its known or default paths, and on OK writes the edited
 * paths into the shared simulator list, adding the simulator when it is missing, then saves the
 * list.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SceneryProfiler
{
    /// <summary>
    /// Sets where a simulator's scenery.cfg and program are, for a simulator that was detected or
    /// one that was not.
    /// </summary>
    public partial class SimPath : Form
    {
        private static readonly string[] shortNames = { "FSX", "FSX:SE", "Prepar3d", "Prepar3d v2", "Prepar3d v3", "Prepar3d v4", "Prepar3d v5" };

        public SimPath()
        {
            InitializeComponent();
            // Ids run from 1 to the count of short names, so combo index i stands for id i + 1 and
            // shortNames[id - 1] belongs to that entry.
            for (int id = 1; id <= shortNames.Length; id++)
            {
                comboSimulator.Items.Add(Global.getFlightSimName(id));
            }
            // Setting the index raises SelectedIndexChanged, which fills both path boxes before
            // the form shows.
            comboSimulator.SelectedIndex = 0;
        }

        private int SelectedID
        {
            get { return comboSimulator.SelectedIndex + 1; }
        }

        private void comboSimulator_SelectedIndexChanged(object sender, EventArgs e)
        {
            Simulator simulator = Global.Simulators.FirstOrDefault(s => s.id == SelectedID);
            // A simulator not in the list gets the default scenery path for its id and an empty
            // program path.
            txtSceneryPath.Text = simulator != null ? simulator.sceneryLocation : Global.getSceneryPath(SelectedID);
            txtAppPath.Text = simulator != null ? simulator.appPath : string.Empty;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Simulator simulator = Global.Simulators.FirstOrDefault(s => s.id == SelectedID);
            if (simulator == null)
            {
                simulator = new Simulator { id = SelectedID, fullname = Global.getFlightSimName(SelectedID), shortname = shortNames[SelectedID - 1] };
                Global.Simulators.Add(simulator);
            }
            simulator.sceneryLocation = txtSceneryPath.Text;
            simulator.appPath = txtAppPath.Text;
            Global.Simulators.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
