/*
 * Holds one scenery group row and its list of item rows, and reads and writes them in the SQLite
 * database at Global.ApplicationDBPath. The int constructor loads the group row by id and then
 * calls GetItems, which uses that loaded SceneryGroupID to fill Items from SceneryListItems. Save
 * inserts the group when SceneryGroupID is 0 and keeps the new row id, or otherwise updates the
 * row. SaveItems then replaces every item row for that id with the current Items. For a new group,
 * Save has to run before SaveItems so the items are written under the real id instead of 0.
 * Database errors are caught and logged, and the write methods report them through their bool
 * results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;        

namespace SceneryProfiler
{
    public class SceneryItemGroup
    {
        /*
        CREATE TABLE SceneryItemGroup (SceneryGroupId integer primary key autoincrement,simulatorID integer, Title varchar(255) NOT NULL);
        CREATE TABLE SceneryListItems (SceneryGroupId integer NOT NULL, title varchar(255) NOT NULL, parentItem varchar(255));
        */
        public int SceneryGroupID;
        public int simulatorID;
        public string Title;
        /// <summary>
        /// Each entry becomes one SceneryListItems row when SaveItems runs.
        /// </summary>
        public List<SceneryListItemGroup> Items;

        /// <summary>
        /// Starts an unsaved group with SceneryGroupID 0, so a later Save inserts it.
        /// </summary>
        public SceneryItemGroup()
        {
            Items = new List<SceneryListItemGroup>();
        }


        /// <summary>
        /// If no row matches, the fields keep their defaults (SceneryGroupID 0), and GetItems then
        /// loads the items stored under id 0.
        /// </summary>
        public SceneryItemGroup(int sceneryGroupID)
        {
            try
            {
                SQLiteDatabase db = new SQLiteDatabase(Global.ApplicationDBPath);
                //Load the scenery item group obj
                String query = String.Format("SELECT * FROM SceneryItemGroup WHERE SceneryGroupID = {0}", sceneryGroupID);
                using (SQLiteDataReader r = db.GetDataReader(query))
                {
                    // Columns are read by position (0 id, 1 simulatorID, 2 title), following the
                    // column order in the schema above. The inner catch logs a bad row, and any
                    // fields set before the error keep their values.
                    while (r.Read())
                    {
                        try
                        {
                            SceneryGroupID = r.GetInt32(0);
                            simulatorID = r.GetInt32(1);
                            Title = r.GetString(2);
                        }
                        catch (Exception ex)
                        {
                            Serilog.Log.Error(ex.ToString());
                        }
                    }
                }

                //Start loading the Items in this group
                Items = new List<SceneryListItemGroup>();
                // This has to come after the read above, because GetItems filters on
                // SceneryGroupID.
                GetItems();

            }
            catch (Exception e)
            {
                Serilog.Log.Error(e.ToString());
            }

        }

        /// <summary>
        /// Adds the matching rows to Items without clearing it first, so a second call adds the
        /// same rows again. The count returned covers everything in Items, including earlier
        /// entries, and is 0 only when the outer catch fires.
        /// </summary>
        public int GetItems()
        {
            try
            {
                SQLiteDatabase db = new SQLiteDatabase(Global.ApplicationDBPath);
                //Grab the settings
                String query = String.Format("SELECT * FROM SceneryListItems WHERE SceneryGroupID = {0}", this.SceneryGroupID);
                using (SQLiteDataReader r = db.GetDataReader(query))
                {
                    while (r.Read())
                    {
                        try
                        {
                            SceneryListItemGroup i = new SceneryListItemGroup();
                            i.SceneryGroupID = r.GetInt32(0);
                            i.Title = r.GetString(1);
                            // A NULL parent is read as "Addon Scenery", so a later SaveItems
                            // writes that text back instead of NULL.
                            if (r.IsDBNull(2))
                            {
                                i.parentItem = "Addon Scenery";
                            }
                            else
                            {
                                i.parentItem = r.GetString(2);
                            }

                            Items.Add(i);
                        }
                        catch (Exception ex)
                        {
                            Serilog.Log.Error(ex.ToString());
                        }

                    }
                }
                return Items.Count;
            }
            catch (Exception e)
            {
                Serilog.Log.Error(e.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Deletes every stored item for the group and then inserts one row per entry in Items. For
        /// example, with three items where only the second insert throws, result and failed are
        /// both true, so the method returns false even though items one and three are stored. If
        /// the delete throws, no inserts run and the method returns false.
        /// </summary>
        public bool SaveItems()
        {
            bool result = false;
            bool failed = false;
            try
            {
                SQLiteDatabase db = new SQLiteDatabase(Global.ApplicationDBPath);
 
                //Remove all existing entries from the SceneryListItems table so we can add new ones based on the current state of the program.
                String query = String.Format("DELETE FROM SceneryListItems WHERE SceneryGroupID = {0}", this.SceneryGroupID);

                //Execute 
                using (SQLiteCommand c = new SQLiteCommand())
                {
                    c.CommandText = query;
                    c.CommandType = CommandType.Text;
                    try
                    {
                        db.ExecuteNonQuery(c);

                        //Now go thru the list and sav eit
                        foreach (SceneryListItemGroup i in Items)
                        {
                            try
                            {
                                query = "INSERT INTO SceneryListItems (SceneryGroupId, title, parentItem) VALUES (@SceneryGroupId, @title, @parentItem)";
                                using (SQLiteCommand cx = new SQLiteCommand(query))
                                {

                                    // Each row is stored under the group's own id, not under
                                    // i.SceneryGroupID.
                                    cx.Parameters.Add("SceneryGroupId", DbType.Int32).Value = this.SceneryGroupID;
                                    cx.Parameters.Add("title", DbType.String).Value = i.Title;
                                    cx.Parameters.Add("parentItem", DbType.String).Value = i.parentItem;
                                    db.ExecuteNonQuery(cx);
                                }
                                // One stored item makes the result true unless another item
                                // failed. An empty Items list leaves it false even though the
                                // delete has already run.
                                result = true;
                            }
                            catch (Exception ex)
                            {
                                Serilog.Log.Error(ex.ToString());
                                failed = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Serilog.Log.Error(ex.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Serilog.Log.Error(e.ToString());
            }
            return result && !failed;
        }

        /// <summary>
        /// string.CompareTo uses the current culture, so a match is a culture-aware equal compare
        /// and not an ordinal one. An item with a null Title makes this throw.
        /// </summary>
        public bool Exists(String Title)
        {
            if (Items.Any(i => i.Title.CompareTo(Title) == 0))
            {
                return true;
            }
            return false;
        }
        public bool Save()
        {
            try
            {
                if (SceneryGroupID == 0)
                {
                    //New item, insert

                    try
                    {
                        // Parameters carry the values, so quotes or other SQL characters in Title
                        // are stored as written.
                        using (SQLiteCommand c = new SQLiteCommand("INSERT INTO SceneryItemGroup (simulatorID, title) VALUES (@simulatorID, @title)"))
                        {
                            c.Parameters.Add("simulatorID", DbType.Int32).Value = this.simulatorID;
                            c.Parameters.Add("title", DbType.String).Value = this.Title;

                            // Opens its own connection with the password instead of going through
                            // SQLiteDatabase. LastInsertRowId is tracked per connection, so it has
                            // to be read here, before the connection is disposed.
                            using (SQLiteConnection con = new SQLiteConnection(string.Format("Data Source={0};Version=3;Password={1};", Global.ApplicationDBPath, Global.dbPassword)))
                            {
                                con.Open();
                                c.Connection = con;
                                c.ExecuteNonQuery();
                                // The new autoincrement key replaces 0, so the next Save updates
                                // this row instead of inserting another, and SaveItems writes the
                                // items under this key.
                                this.SceneryGroupID = (Int32)con.LastInsertRowId;
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        Serilog.Log.Error(ex.ToString());
                        return false;
                    }

                }
                else
                {
                    //Update item
                    try
                    {
                        // If no row has this SceneryGroupID, the update changes nothing and the
                        // method still returns true.
                        using (SQLiteCommand c = new SQLiteCommand("UPDATE SceneryItemGroup SET simulatorID = @simulatorID, title = @title WHERE SceneryGroupID = @SceneryGroupID"))
                        {
                            c.Parameters.Add("simulatorID", DbType.Int32).Value = this.simulatorID;
                            c.Parameters.Add("title", DbType.String).Value = this.Title;
                            c.Parameters.Add("SceneryGroupID", DbType.Int32).Value = this.SceneryGroupID;
                            using (SQLiteConnection con = new SQLiteConnection(string.Format("Data Source={0};Version=3;Password={1};", Global.ApplicationDBPath, Global.dbPassword)))
                            {
                                con.Open();
                                c.Connection = con;
                                c.ExecuteNonQuery();
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        Serilog.Log.Error(ex.ToString());
                        return false;
                    }

                }
                // True only when the insert or update ran without an exception.
                return true;
            }
            catch (Exception e)
            {
                Serilog.Log.Error(e.ToString());
                return false;
            }
        }

    }
}
