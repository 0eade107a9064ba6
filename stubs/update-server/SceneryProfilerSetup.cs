// Stand-in for the program's installer, which the update server hands out. Build it beside
// version.txt with
//   mcs -r:System.Windows.Forms -out:stubs/update-server/SceneryProfilerSetup.exe stubs/update-server/SceneryProfilerSetup.cs
// It installs nothing: it only says which version it stands for.
using System.Windows.Forms;

class SceneryProfilerSetup
{
    static void Main()
    {
        MessageBox.Show("Scenery Profiler 3.1.0 would be installed now.", "Scenery Profiler setup (stand-in)");
    }
}
