using System;
using System.IO;
using Serilog;

namespace SceneryProfiler
{
    /// <summary>
    /// Backups of the known simulators' scenery.cfg files: one folder per backup, named by date and
    /// time, under a Backups folder beside the database, with one subfolder per simulator id.
    /// </summary>
    public class Backups
    {
        public static string Folder
        {
            get { return Path.Combine(Path.GetDirectoryName(Global.ApplicationDBPath), "Backups"); }
        }

        public bool BackupNow()
        {
            try
            {
                string backup = Path.Combine(Folder, DateTime.Now.ToString("yyyy-MM-dd HH.mm.ss"));
                foreach (Simulator simulator in Global.Simulators)
                {
                    string target = Path.Combine(backup, simulator.id.ToString());
                    Directory.CreateDirectory(target);
                    File.Copy(simulator.sceneryLocation, Path.Combine(target, "scenery.cfg"), true);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
                return false;
            }
        }
    }
}
