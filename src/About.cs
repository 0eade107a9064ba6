using System;
using System.Reflection;
using System.Windows.Forms;

namespace SceneryProfiler
{
    /// <summary>
    /// Shows the program's title, version and copyright, read from its assembly.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            labelTitle.Text = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;
            // The label's resource text is the format string, so it needs a {0} where the version
            // goes.
            labelVersion.Text = string.Format(labelVersion.Text, assembly.GetName().Version);
            labelCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
        }
    }
}
