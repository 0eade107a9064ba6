/*
 * Builds the list of scenery groups stored for one simulator from the SceneryItemGroup table,
 * loading each group's items as it is read. It also answers which group already holds an item with
 * a given title. Database errors are logged rather than thrown, so a failed load yields a partial
 * or empty list.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Text;

namespace SceneryProfiler
{
	public class SceneryGroupList : List<SceneryItemGroup>
    {
        public SceneryGroupList()
        {
        }

        public SceneryGroupList(int simId)
		{
			try
			{
				SQLiteDatabase mdb = new SQLiteDatabase(Global.ApplicationDBPath);
				string s = string.Format("SELECT * FROM SceneryItemGroup WHERE simulatorID = {0}", simId);
				using (SQLiteDataReader rs = mdb.GetDataReader(s))
				{
					while (rs.Read())
					{
						try
						{
							SceneryItemGroup group = new SceneryItemGroup();
							group.SceneryGroupID = rs.GetInt32(0);
							group.simulatorID = rs.GetInt32(1);
							group.Title = rs.GetString(2);
							group.GetItems();
							Add(group);
						}
						catch (Exception ex)
						{
							Log.Error(ex.ToString());
						}

					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex.ToString());
			}
		}

		/// <summary>
		/// Returns the title of the first group holding an item whose Title compares equal, or an
		/// empty string when no group does.
		/// </summary>
		public string Exists(string Title)
		{
			foreach (SceneryItemGroup group in this)
				if (group.Items.Any(i => i.Title.CompareTo(Title) == 0))
					return group.Title;

			return string.Empty;
		}
    }

    public class SceneryListItemGroup
    {
        public int SceneryGroupID;
        public string Title;
        public string parentItem;
    }
}
