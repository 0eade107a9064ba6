/*
 * Holds the program's option flags and culture. The constructor first sets them to defaults and
 * then overwrites them from the single row of the options table. It then applies the loaded
 * culture to the current thread. Save writes every field back to that table with one parameterized
 * UPDATE. Both paths open the database at Global.ApplicationDBPath through SQLiteDatabase and log
 * any exception with Serilog instead of throwing. A failed load therefore leaves the defaults in
 * place, and a failed save gives the caller no signal.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using System.Resources;
using System.Threading;
using Serilog;

namespace SceneryProfiler
{
    public class Options
    {
        public bool firstRun;
        public bool reScanOnStartup;
        /// <summary>
        /// Culture name handed to CultureInfo after loading; stays "en-GB" unless the table holds a
        /// non-null value.
        /// </summary>
        public string culture;
        public bool backupOnStartup;
        public bool keepOrbXAlive;
        public bool keepFTXAlive;
        public bool launchSimulator;
        public bool refreshim;
        public bool expertMode;
        public bool keepBaseActive;
        public bool donationMade;

        /// <summary>
        /// Resource manager over the SceneryProfiler.Properties.Resources set in the executing
        /// assembly; it is created before the database read, so it exists even when loading fails.
        /// </summary>
        public ResourceManager resMan;

        public Options()
        {
            // default values
            reScanOnStartup = true; // legacy use only
            // These defaults stay in effect for any column that is NULL, and for every field when
            // the table is empty or the read fails.
            firstRun = true;
            culture = "en-GB";
            backupOnStartup = true;
            keepOrbXAlive = true;
            keepFTXAlive = true;
            launchSimulator = false;
            refreshim = false;
            expertMode = false;
            keepBaseActive = true;
            donationMade = false;

            resMan = new ResourceManager("SceneryProfiler.Properties.Resources",
                System.Reflection.Assembly.GetExecutingAssembly());

            // get options from database
            try
            {
                SQLiteDatabase myDB = new SQLiteDatabase(Global.ApplicationDBPath);

                string selectQuery = "SELECT * FROM options LIMIT 1";
                using (SQLiteDataReader reader = myDB.GetDataReader(selectQuery))
                {
                    // LIMIT 1 makes this loop run at most once; with an empty table nothing is
                    // read and the defaults are kept.
                    while (reader.Read())
                    {
                        // Columns are read by position: index 0 is skipped and 1 to 11 must follow
                        // the order used here, so adding or reordering table columns shifts these
                        // reads. A NULL column leaves that field's default.
                        if (!reader.IsDBNull(1)) reScanOnStartup = reader.GetBoolean(1);
                        if (!reader.IsDBNull(2)) firstRun = reader.GetBoolean(2);
                        if (!reader.IsDBNull(3)) culture = reader.GetString(3);
                        if (!reader.IsDBNull(4)) backupOnStartup = reader.GetBoolean(4);
                        if (!reader.IsDBNull(5)) keepOrbXAlive = reader.GetBoolean(5);
                        if (!reader.IsDBNull(6)) keepFTXAlive = reader.GetBoolean(6);
                        if (!reader.IsDBNull(7)) launchSimulator = reader.GetBoolean(7);
                        if (!reader.IsDBNull(8)) refreshim = reader.GetBoolean(8);
                        if (!reader.IsDBNull(9)) expertMode = reader.GetBoolean(9);
                        if (!reader.IsDBNull(10)) keepBaseActive = reader.GetBoolean(10);
                        if (!reader.IsDBNull(11)) donationMade = reader.GetBoolean(11);
                    }
                }

                // options have been loaded, setup language
                CultureInfo ci = new CultureInfo(culture);
                // The culture is applied only after a successful read. An unknown culture name
                // makes the CultureInfo constructor throw, which the catch below logs, leaving the
                // thread's culture unchanged. CurrentUICulture is the one resource lookups through
                // resMan follow.
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
            }
            catch (Exception sqlexc)
            {
                // Failures anywhere from opening the database to the culture lookup are only
                // logged and don't propagate, so the caller still gets an object holding defaults
                // for whatever wasn't loaded.
                Serilog.Log.Error(sqlexc.ToString());
            }
        }

        /// <summary>
        /// Writes all eleven fields in one statement. The UPDATE has no WHERE clause, so it sets
        /// every row of options, matching the single-row read in the constructor.
        /// </summary>
        public void Save()
        {
            // write program options to the database
            try
            {
                SQLiteDatabase myDB = new SQLiteDatabase(Global.ApplicationDBPath);

                string updateQuery = "UPDATE options SET reScanOnStartup = @reScanOnStartup, firstrun = @firstrun, " +
                                     "culture = @culture, backupOnStartup = @backupOnStartup, " +
                                     "keepOrbXAlive = @keepOrbXAlive, keepFTXAlive = @keepFTXAlive, " +
                                     "launchSimulator = @launchSimulator, refreshim = @refreshim, " +
                                     "expertmode = @expertmode, keepBaseActive = @keepBaseActive, " +
                                     "donationMade = @donationMade";

                using (SQLiteCommand m_dbCmd = new SQLiteCommand(updateQuery))
                {
                    // Each parameter name matches an @-placeholder in updateQuery. Column names
                    // such as firstrun and expertmode differ in case from the fields, but SQLite
                    // column names are case-insensitive.
                    SQLiteParameter reScanP = m_dbCmd.Parameters.Add("reScanOnStartup", System.Data.DbType.Boolean);
                    reScanP.Value = reScanOnStartup;

                    SQLiteParameter firstRunP = m_dbCmd.Parameters.Add("firstrun", System.Data.DbType.Boolean);
                    firstRunP.Value = firstRun;

                    SQLiteParameter cultureP = m_dbCmd.Parameters.Add("culture", System.Data.DbType.String);
                    cultureP.Value = culture;

                    SQLiteParameter backupOnStartupP = m_dbCmd.Parameters.Add("backupOnStartup", System.Data.DbType.Boolean);
                    backupOnStartupP.Value = backupOnStartup;

                    SQLiteParameter keepOrbxP = m_dbCmd.Parameters.Add("keepOrbXAlive", System.Data.DbType.Boolean);
                    keepOrbxP.Value = keepOrbXAlive;

                    SQLiteParameter keepFTXP = m_dbCmd.Parameters.Add("keepFTXAlive", System.Data.DbType.Boolean);
                    keepFTXP.Value = keepFTXAlive;

                    SQLiteParameter launchSimulatorP = m_dbCmd.Parameters.Add("launchSimulator", System.Data.DbType.Boolean);
                    launchSimulatorP.Value = launchSimulator;

                    SQLiteParameter refreshimP = m_dbCmd.Parameters.Add("refreshim", System.Data.DbType.Boolean);
                    refreshimP.Value = refreshim;

                    SQLiteParameter expertModeP = m_dbCmd.Parameters.Add("expertmode", System.Data.DbType.Boolean);
                    expertModeP.Value = expertMode;

                    SQLiteParameter keepBaseActiveP = m_dbCmd.Parameters.Add("keepBaseActive", System.Data.DbType.Boolean);
                    keepBaseActiveP.Value = keepBaseActive;

                    SQLiteParameter donationMadeP = m_dbCmd.Parameters.Add("donationMade", System.Data.DbType.Boolean);
                    donationMadeP.Value = donationMade;

                    // The command is run through SQLiteDatabase, so no connection is set on it
                    // here.
                    myDB.ExecuteNonQuery(m_dbCmd);
                }
            }
            catch (Exception exception)
            {
                Serilog.Log.Error(exception.ToString());
            }
        }
    }
}
