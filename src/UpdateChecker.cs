using System;
using System.IO;
using System.Net;
using System.Threading;
using Serilog;

namespace SceneryProfiler
{
    /// <summary>
    /// What an update check read from the version file.
    /// </summary>
    public class DownloadedVersionInfo
    {
        public bool error;
        public string installerUrl;
        public Version latestVersion;
    }

    /// <summary>
    /// Where the downloaded installer was saved.
    /// </summary>
    public class DownloadInstallerInfo
    {
        public bool error;
        public string path;
    }

    /// <summary>
    /// Reads the version file in the background, lets the main window decide, downloads the
    /// installer when it asks for it, and hands the result back on the window's thread.
    /// </summary>
    public class UpdateChecker
    {
        private readonly ApplicationScreen screen;
        private readonly string url;

        public UpdateChecker(ApplicationScreen screen, string url)
        {
            this.screen = screen;
            this.url = url;
        }

        public void Start()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        internal void Run()
        {
            try
            {
                DownloadedVersionInfo versionInfo = ReadVersion(url);
                if ((bool)screen.Invoke(new Func<bool>(() => screen.OnCheckForUpdateFinished(versionInfo))))
                {
                    DownloadInstallerInfo installerInfo = DownloadInstaller(versionInfo.installerUrl);
                    screen.Invoke(new Action(() => screen.OnDownloadInstallerinished(installerInfo)));
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
        }

        /// <summary>
        /// The version file holds the latest version on its first line and the installer's URL on
        /// its second.
        /// </summary>
        internal static DownloadedVersionInfo ReadVersion(string url)
        {
            var info = new DownloadedVersionInfo();
            try
            {
                using (var client = new WebClient())
                {
                    string[] lines = client.DownloadString(url).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                    info.latestVersion = new Version(lines[0].Trim());
                    info.installerUrl = lines[1].Trim();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
                info.error = true;
            }
            return info;
        }

        internal static DownloadInstallerInfo DownloadInstaller(string installerUrl)
        {
            var info = new DownloadInstallerInfo();
            try
            {
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                info.path = Path.Combine(folder, Path.GetFileName(new Uri(installerUrl).LocalPath));
                using (var client = new WebClient())
                {
                    client.DownloadFile(installerUrl, info.path);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
                info.error = true;
            }
            return info;
        }
    }
}
