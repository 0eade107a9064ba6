/*
 * Loads and saves scenery profiles, each a row of the profiles table with an ID, a simulator ID
 * and a name. Profiles fills a list with every profile of one simulator, and Profile loads a
 * single profile by ID. Profile.Save inserts a new row when profileID is still 0 and otherwise
 * updates the existing row; Delete removes it. Reads go through SQLiteDatabase, while Save and
 * Delete open their own SQLiteConnection with the path and password from Global. Errors are logged
 * with Serilog, and Save and Delete report them by returning false.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using Serilog;

namespace SceneryProfiler
{
    public class Profiles : List<Profile>
    {
        public Profiles()
        {
        }

        /// <summary>
        /// Rows that fail to convert are logged and skipped, for example a NULL name, since
        /// GetString throws on NULL. The list then holds only the rows that read cleanly, and a
        /// database failure leaves it empty or partly filled.
        /// </summary>
        public Profiles(int simId)
        {
            // load from the database
            try
            {
                SQLiteDatabase myDB = new SQLiteDatabase(Global.ApplicationDBPath);
                // Columns are read by position: 0 is profileID, 1 is SimulatorID and 2 is name.
                string selectQuery = string.Format("SELECT * FROM profiles WHERE SimulatorID = {0}", simId);

                using (SQLiteDataReader reader = myDB.GetDataReader(selectQuery))
                {
                    while (reader.Read())
                    {
                        // add each profile to the List
                        try
                        {
                            Profile profile = new Profile
                            {
                                profileID = reader.GetInt32(0),
                                SimulatorID = reader.GetInt32(1),
                                name = reader.GetString(2)
                            };

                            Add(profile);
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
    }

    public class Profile
    {
        public int profileID;
        public int SimulatorID;
        public string name;

        /// <summary>
        /// Leaves profileID at 0, which Save takes as a new profile to insert.
        /// </summary>
        public Profile()
        {
        }

        /// <summary>
        /// Loads the row with the given ID. If no row matches or the read fails, the fields keep
        /// their defaults (profileID 0, name null), so a later Save would insert a new row.
        /// </summary>
        public Profile(int profilID)
        {
            // load from the database
            try
            {
                SQLiteDatabase myDB = new SQLiteDatabase(Global.ApplicationDBPath);
                string selectQuery = string.Format("SELECT * FROM profiles WHERE profileID = {0}", profilID);

                using (SQLiteDataReader reader = myDB.GetDataReader(selectQuery))
                {
                    while (reader.Read())
                    {
                        // read the profile's fields
                        try
                        {
                            // profileID is taken from the argument only inside the loop, so it
                            // stays 0 when no row is found.
                            profileID = profilID;
                            SimulatorID = reader.GetInt32(1);
                            name = reader.GetString(2);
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

        public bool Save()
        {
            try
            {
                // A profileID of 0 marks an unsaved profile, which is inserted and then takes the
                // new row ID. Any other value updates the row with that ID.
                if (profileID == 0)
                {
                    try
                    {
                        string insertQuery = @"INSERT INTO profiles (SimulatorID, name) VALUES (@SimulatorID, @name)";

                        // write the current profile to the database
                        using (SQLiteCommand m_dbCmd = new SQLiteCommand(insertQuery))
                        {
                            SQLiteParameter simulatorIDParam = m_dbCmd.Parameters.Add("SimulatorID", System.Data.DbType.Int32);
                            simulatorIDParam.Value = SimulatorID;
                            SQLiteParameter NameParam = m_dbCmd.Parameters.Add("name", System.Data.DbType.String);
                            NameParam.Value = name;

                            // execute the insert command and fetch the generated profileID
                            string connectionStr = string.Format("Data Source={0};Version=3;Password={1};", Global.ApplicationDBPath, Global.dbPassword);
                            // The insert runs on its own connection so that LastInsertRowId can be
                            // read from that same connection straight afterwards; SQLite reports
                            // the last inserted row per connection.
                            using (SQLiteConnection conn = new SQLiteConnection(connectionStr))
                            {
                                conn.Open();
                                m_dbCmd.Connection = conn;
                                m_dbCmd.ExecuteNonQuery();
                                // LastInsertRowId is a long and is cast to int here. Storing the
                                // ID makes a second Save of the same object update the row instead
                                // of inserting another.
                                profileID = (int)conn.LastInsertRowId;
                            }
                        }
                    }
                    catch (Exception sqlexc)
                    {
                        Serilog.Log.Error(sqlexc.ToString());
                        return false;
                    }
                }
                else
                {
                    // update existing profile
                    try
                    {
                        // If no row has this profileID, nothing changes and Save still returns
                        // true.
                        string updateQuery = @"UPDATE profiles SET SimulatorID = @SimulatorID, name = @name WHERE profileID = @profileID";

                        using (SQLiteCommand m_dbCmd = new SQLiteCommand(updateQuery))
                        {
                            SQLiteParameter simulatorIDParam = m_dbCmd.Parameters.Add("SimulatorID", System.Data.DbType.Int32);
                            simulatorIDParam.Value = SimulatorID;
                            SQLiteParameter nameParam = m_dbCmd.Parameters.Add("name", System.Data.DbType.String);
                            nameParam.Value = name;
                            SQLiteParameter profileParam = m_dbCmd.Parameters.Add("profileID", System.Data.DbType.Int32);
                            profileParam.Value = profileID;

                            string connectionStr = string.Format("Data Source={0};Version=3;Password={1};", Global.ApplicationDBPath, Global.dbPassword);
                            using (SQLiteConnection conn = new SQLiteConnection(connectionStr))
                            {
                                conn.Open();
                                m_dbCmd.Connection = conn;
                                m_dbCmd.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception sqlexc)
                    {
                        Serilog.Log.Error(sqlexc.ToString());
                        return false;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                // Catches anything thrown outside the two inner blocks, so Save always returns a
                // bool and never throws.
                Serilog.Log.Error(exc.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true once the DELETE has run, including when no row matched. The object's fields
        /// are left as they are, so a later Save takes the update path for a row that no longer
        /// exists and doesn't re-insert it.
        /// </summary>
        public bool Delete()
        {
            bool success;

            success = false;
            try
            {
                string deleteQuery = @"DELETE FROM profiles WHERE profileID = @profileID";

                using (SQLiteCommand m_dbCmd = new SQLiteCommand(deleteQuery))
                {
                    SQLiteParameter profileParam = m_dbCmd.Parameters.Add("profileID", System.Data.DbType.Int32);
                    profileParam.Value = profileID;

                    string connectionStr = string.Format("Data Source={0};Version=3;Password={1};", Global.ApplicationDBPath, Global.dbPassword);
                    using (SQLiteConnection conn = new SQLiteConnection(connectionStr))
                    {
                        conn.Open();
                        m_dbCmd.Connection = conn;
                        m_dbCmd.ExecuteNonQuery();
                    }
                }
                success = true;
            }
            catch (Exception sqlexc)
            {
                Serilog.Log.Error(sqlexc.ToString());
            }

            return success;
        }
    }
}
