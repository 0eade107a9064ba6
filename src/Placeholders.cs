using System.Windows.Forms;
namespace SceneryProfiler
{
    public class DownloadedVersionInfo { public bool error; public string installerUrl; public System.Version latestVersion; }
    public class DownloadInstallerInfo { public bool error; public string path; }
}
