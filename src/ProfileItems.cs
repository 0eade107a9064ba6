/*
 * Loads the items of one profile from the profileItems table. Save writes them back by deleting
 * that profile's rows and then inserting every item in the list. While saving it advances a
 * ToolStripProgressBar once per stored item and paints a percentage over it. Errors are logged
 * with Serilog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Serilog;

namespace SceneryProfiler
{
    public class ProfileItems : List<ProfileItem>
    {
        public ProfileItems()
        {
        }

        /// <summary>
        /// Reads column 0 as profileID and column 1 as title; rows that fail to convert are logged
        /// and skipped.
        /// </summary>
        public ProfileItems(int profileID)
        {
            // load from the database
            try
            {
                SQLiteDatabase myDB = new SQLiteDatabase(Global.ApplicationDBPath);
                string selectQuery = string.Format("SELECT * FROM profileItems WHERE profileID = {0}", profileID);

                using (SQLiteDataReader reader = myDB.GetDataReader(selectQuery))
                {
                    while (reader.Read())
                    {
                        // add each profile item to the List
                        try
                        {
                            ProfileItem profileItem = new ProfileItem
                            {
                                profileID = reader.GetInt32(0),
                                title = reader.GetString(1)
                            };

                            Add(profileItem);
                        }
                        catch (Exception exc)
                        {
                            Serilog.Log.Error(exc.ToString());
                        }
                    }
                }
            }
            catch (Exception sqlexc)
            {
                Serilog.Log.Error(sqlexc.ToString());
            }
        }

        /// <summary>
        /// Replaces the stored items of the profile named by the first item. The DELETE uses only
        /// the first item's profileID, while each INSERT uses the item's own.
        /// </summary>
        public bool Save(ToolStripProgressBar progress)
        {
            bool success;

            success = false;
            // An empty list returns true without touching the table, so the profile's existing
            // rows stay in place.
            if(this.Count == 0)
                return true;

            SQLiteDatabase myDB = new SQLiteDatabase(Global.ApplicationDBPath);
            string deleteQuery = string.Format("DELETE FROM profileItems WHERE profileID = {0}", this.First().profileID);

            using (var cmd = new SQLiteCommand(deleteQuery))
            {
                cmd.CommandType = CommandType.Text;

                try
                {
                    // The delete runs first. If it throws, no inserts run and Save returns false.
                    myDB.ExecuteNonQuery(cmd);

                    // write the current profile to the database
                    // add each item to the table
                    foreach (ProfileItem item in this)
                    {
                        // A failing insert is logged and skipped while Save still returns true, so
                        // the stored set can then hold fewer items than the list.
                        try
                        {
                            string query = @"INSERT INTO profileItems (profileID, title) VALUES (@profileID, @title)";

                            using (SQLiteCommand m_dbCmd = new SQLiteCommand(query))
                            {
                                SQLiteParameter profileIDParam = m_dbCmd.Parameters.Add("profileID", System.Data.DbType.Int32);
                                profileIDParam.Value = item.profileID;
                                SQLiteParameter titleParam = m_dbCmd.Parameters.Add("title", System.Data.DbType.String);
                                titleParam.Value = item.title;

                                myDB.ExecuteNonQuery(m_dbCmd);
                            }

                            // Reached only after a successful insert, so the bar moves one step
                            // per stored item; the caller sets progress.Maximum.
                            progress.Increment(1);

                            // For example, Value 30 and Maximum 120 give 30 / 120 * 100 = 25,
                            // drawn as "25%".
                            int percent = (int)((double)progress.Value / progress.Maximum * 100);
                            // The text is drawn straight onto the bar's surface, so the next
                            // repaint of the control erases it. The -10 and -7 offsets shift the
                            // text left and up from the bar's centre.
                            using (Graphics graphics = progress.ProgressBar.CreateGraphics())
                            using (Font font = new Font("Arial", 8.25f, FontStyle.Regular))
                            {
                                graphics.DrawString(percent.ToString() + "%",
                                    font,
                                    Brushes.Black,
                                    new PointF(progress.Width / 2 - 10, progress.Height / 2 - 7));
                            }
                        }
                        catch (Exception exc)
                        {
                            Serilog.Log.Error(exc.ToString());
                        }
                    }
                    success = true;
                }
                catch (Exception exc)
                {
                    Serilog.Log.Error(exc.ToString());
                }
            }

            return success;
        }
    }
}
