namespace SceneryProfiler.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The program's texts, read from Resources.resx in the current UI culture.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SceneryProfiler.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string NotAutorized => ResourceManager.GetString("NotAutorized", Culture);
        internal static string RefreshScenery => ResourceManager.GetString("RefreshScenery", Culture);
        internal static string SimulatorRunning => ResourceManager.GetString("SimulatorRunning", Culture);
        internal static string restartSim => ResourceManager.GetString("restartSim", Culture);
        internal static string Confirm => ResourceManager.GetString("Confirm", Culture);
        internal static string DeleteProfile => ResourceManager.GetString("DeleteProfile", Culture);
        internal static string newVersion => ResourceManager.GetString("newVersion", Culture);
        internal static string CheckUpdate => ResourceManager.GetString("CheckUpdate", Culture);
        internal static string DownloadError => ResourceManager.GetString("DownloadError", Culture);
        internal static string downloadNew => ResourceManager.GetString("downloadNew", Culture);
        internal static string InstallerFailed => ResourceManager.GetString("InstallerFailed", Culture);
        internal static string BackupSuccess => ResourceManager.GetString("BackupSuccess", Culture);
        internal static string BackupTitle => ResourceManager.GetString("BackupTitle", Culture);
        internal static string GroupDeletion => ResourceManager.GetString("GroupDeletion", Culture);
        internal static string Warning => ResourceManager.GetString("Warning", Culture);
        internal static string RestoreSuccess => ResourceManager.GetString("RestoreSuccess", Culture);
        internal static string CheckOk => ResourceManager.GetString("CheckOk", Culture);
        internal static string CheckIntegrity => ResourceManager.GetString("CheckIntegrity", Culture);
        internal static string CheckTableMissing => ResourceManager.GetString("CheckTableMissing", Culture);
        internal static string CheckOptionsMissing => ResourceManager.GetString("CheckOptionsMissing", Culture);
        internal static string CheckOrphanProfileItems => ResourceManager.GetString("CheckOrphanProfileItems", Culture);
        internal static string CheckOrphanGroupItems => ResourceManager.GetString("CheckOrphanGroupItems", Culture);
    }
}
