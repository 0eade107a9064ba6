using System.Windows.Forms;

namespace SceneryProfiler
{
    /// <summary>
    /// Asks the name of a new scenery group.
    /// </summary>
    public partial class GroupName : Form
    {
        public GroupName()
        {
            InitializeComponent();
        }
    }
}
