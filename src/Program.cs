using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Serilog;

namespace SceneryProfiler
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Start();
            ApplicationScreen screen = new ApplicationScreen();
            screen.Shown += (sender, e) => new UpdateChecker(screen, ConfigurationManager.AppSettings["UpdateUrl"]).Start();
            Application.Run(screen);
            Log.CloseAndFlush();
        }

        /// <summary>
        /// Opens the log beside the database, creates the database when it is missing, detects the
        /// simulators on the first run, loads them, and takes a backup when the option asks for it.
        /// </summary>
        internal static void Start()
        {
            string folder = Path.GetDirectoryName(Global.ApplicationDBPath);
            Directory.CreateDirectory(folder);
            Log.Logger = new LoggerConfiguration().WriteTo.File(Path.Combine(folder, "SceneryProfiler.log")).CreateLogger();
            if (!File.Exists(Global.ApplicationDBPath))
                CreateDatabase();

            Options options = new Options();
            if (options.firstRun)
            {
                SimulatorList simulators = new SimulatorList();
                simulators.DetectSimulators();
                simulators.Save();
                options.firstRun = false;
                options.Save();
            }
            Global.Simulators = new SimulatorList();
            if (options.backupOnStartup)
                new Backups().BackupNow();
        }

        /// <summary>
        /// Runs the schema shipped in the program; it creates only the tables and the options row
        /// that are missing.
        /// </summary>
        internal static void CreateDatabase()
        {
            using (SQLiteCommand command = new SQLiteCommand(Schema()))
            {
                new SQLiteDatabase(Global.ApplicationDBPath).ExecuteNonQuery(command);
            }
        }

        /// <summary>
        /// The schema shipped in the program.
        /// </summary>
        internal static string Schema()
        {
            using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("SceneryProfiler.schema.sql")))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
