using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SceneryProfiler.Properties;

namespace SceneryProfiler
{
    /// <summary>
    /// Checks the database (SQLite's integrity check, the schema's tables, the options row, and
    /// rows left behind by deleted profiles and groups) and repairs what it can.
    /// </summary>
    public partial class CheckAndRepair : Form
    {
        private const string orphanProfileItems = "FROM profileItems WHERE profileID NOT IN (SELECT profileID FROM profiles)";
        private const string orphanGroupItems = "FROM SceneryListItems WHERE SceneryGroupId NOT IN (SELECT SceneryGroupId FROM SceneryItemGroup)";

        public CheckAndRepair()
        {
            InitializeComponent();
            CheckNow(() => { });
        }

        /// <summary>
        /// What is wrong with the database, one line each; empty when nothing is.
        /// </summary>
        internal static List<string> Check()
        {
            var found = new List<string>();
            string integrity = Scalar("PRAGMA integrity_check");
            if (integrity != "ok")
                found.Add(string.Format(Resources.CheckIntegrity, integrity));

            var tables = new List<string>();
            using (SQLiteDataReader reader = new SQLiteDatabase(Global.ApplicationDBPath).GetDataReader("SELECT name FROM sqlite_master WHERE type = 'table'"))
            {
                while (reader.Read())
                    tables.Add(reader.GetString(0).ToLower());
            }
            List<string> missing = Regex.Matches(Program.Schema(), @"CREATE TABLE IF NOT EXISTS (\w+)").Cast<Match>()
                .Select(m => m.Groups[1].Value).Where(t => !tables.Contains(t.ToLower())).ToList();
            found.AddRange(missing.Select(t => string.Format(Resources.CheckTableMissing, t)));

            if (!missing.Contains("options") && Scalar("SELECT COUNT(*) FROM options") == "0")
                found.Add(Resources.CheckOptionsMissing);
            if (!missing.Contains("profileItems") && !missing.Contains("profiles"))
                AddCount(found, Resources.CheckOrphanProfileItems, Scalar("SELECT COUNT(*) " + orphanProfileItems));
            if (!missing.Contains("SceneryListItems") && !missing.Contains("SceneryItemGroup"))
                AddCount(found, Resources.CheckOrphanGroupItems, Scalar("SELECT COUNT(*) " + orphanGroupItems));
            return found;
        }

        /// <summary>
        /// Creates the missing tables and options row from the schema, and removes the rows left
        /// behind.
        /// </summary>
        internal static void Repair()
        {
            Program.CreateDatabase();
            var db = new SQLiteDatabase(Global.ApplicationDBPath);
            using (SQLiteCommand command = new SQLiteCommand("DELETE " + orphanProfileItems))
                db.ExecuteNonQuery(command);
            using (SQLiteCommand command = new SQLiteCommand("DELETE " + orphanGroupItems))
                db.ExecuteNonQuery(command);
        }

        private static void AddCount(List<string> found, string format, string count)
        {
            if (count != "0")
                found.Add(string.Format(format, count));
        }

        private static string Scalar(string sql)
        {
            using (SQLiteDataReader reader = new SQLiteDatabase(Global.ApplicationDBPath).GetDataReader(sql))
            {
                reader.Read();
                return Convert.ToString(reader.GetValue(0));
            }
        }

        private void ShowFindings(List<string> found)
        {
            txtReport.Lines = (found.Count == 0 ? new List<string> { Resources.CheckOk } : found).ToArray();
        }

        private void btnRepair_Click(object sender, EventArgs e)
        {
            CheckNow(Repair);
        }

        /// <summary>
        /// Runs first, then the check; what SQLite reports on the way (a file that is not a
        /// database, say) is shown as what was found.
        /// </summary>
        private void CheckNow(Action first)
        {
            try
            {
                first();
                ShowFindings(Check());
            }
            catch (Exception ex)
            {
                Serilog.Log.Error(ex.ToString());
                txtReport.Text = ex.Message;
            }
        }
    }
}
