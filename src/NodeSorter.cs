using System.Collections;
using System.Windows.Forms;

namespace SceneryProfiler
{
    /// <summary>
    /// Sorts tree nodes by their text.
    /// </summary>
    public class NodeSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(((TreeNode)x).Text, ((TreeNode)y).Text);
        }
    }
}
