/*
 * Keeps the known simulators as an in-memory list that mirrors the simulators table. The
 * constructor reads every row, Save replaces the whole table with the list, and DetectSimulators
 * rebuilds the list from the registry and default install folders. Detected entries use fixed ids
 * 1 to 7 in the same order as Global's simulator keys and names, so Global.getSceneryPath and
 * getFlightSimName agree with them. After detection, each simulator's scenery.cfg is read into
 * originalSceneryContent. Simulator holds one row and can also load itself by id. Errors are
 * logged through Serilog and never rethrown.
 */
using Microsoft.Win32;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;

namespace SceneryProfiler
{
	class SimulatorList : List<Simulator>
    {
        /// <summary>
        /// Columns are read by position: 0 id, 1 full name, 2 short name, 3 scenery path, 4 saved
        /// scenery content, 5 executable path. A row that fails to convert is logged and skipped,
        /// so the list may hold fewer entries than the table.
        /// </summary>
        public SimulatorList()
        {
			try
			{
				SQLiteDatabase mdb = new SQLiteDatabase(Global.ApplicationDBPath);
				string s = "SELECT * FROM simulators";
				using (SQLiteDataReader rs = mdb.GetDataReader(s))
				{
					while (rs.Read())
					{
						try
						{
							Simulator simulator = new Simulator();
							simulator.id = rs.GetInt32(0);
							simulator.fullname = rs.GetString(1);
							simulator.shortname = rs.GetString(2);
							simulator.sceneryLocation = rs.GetString(3);
							// Columns 4 and 5 may be NULL, and GetString would throw on them and
							// drop the whole row, so they are checked first and left null when
							// empty.
							if (!rs.IsDBNull(4))
							{
								simulator.originalSceneryContent = rs.GetString(4);
							}
							if (!rs.IsDBNull(5))
							{
								simulator.appPath = rs.GetString(5);
							}
							Add(simulator);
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
        /// Replaces the table rather than updating it: every row is deleted, then each simulator is
        /// inserted. Returns true once the delete succeeds and the loop ends, even when single
        /// inserts failed and were only logged; if the delete throws, nothing is inserted and false
        /// is returned.
        /// </summary>
        public bool Save()
        {
			bool result = false;
			SQLiteDatabase mdb = new SQLiteDatabase(Global.ApplicationDBPath);
			string s = "DELETE FROM simulators";
			using (SQLiteCommand c = new SQLiteCommand { CommandText = s, CommandType = CommandType.Text })
			{
				try
				{
					mdb.ExecuteNonQuery(c);
					foreach (Simulator simulator in this)
					{
						try
						{
							s = "INSERT INTO simulators (Id, fullname, shortname, sceneryLocation, originalSceneryContent, appPath) VALUES (@id, @fullname, @shortname, @sceneryLocation, @originalSceneryContent, @appPath)";
							using (SQLiteCommand command = new SQLiteCommand(s))
							{
								command.Parameters.Add("id", DbType.Int32).Value = simulator.id;
								command.Parameters.Add("fullname", DbType.String).Value = simulator.fullname;
								command.Parameters.Add("shortname", DbType.String).Value = simulator.shortname;
								command.Parameters.Add("sceneryLocation", DbType.String).Value = simulator.sceneryLocation;
								command.Parameters.Add("originalSceneryContent", DbType.String).Value = simulator.originalSceneryContent;
								command.Parameters.Add("appPath", DbType.String).Value = simulator.appPath;
								mdb.ExecuteNonQuery(command);
							}
						}
						catch (Exception ex)
						{
							Log.Error(ex.ToString());
						}

					}
					result = true;

				}
				catch(Exception ex)
				{
					Log.Error(ex.ToString());
				}
			}
			return result;
		}

		/// <summary>
		/// Cuts the string at its first NUL character, which registry values can carry after their
		/// text; for example C:\FSX\ followed by a NUL and leftover characters becomes C:\FSX\. A
		/// string without NUL comes back unchanged. The argument must not be null, since Contains
		/// is called on it.
		/// </summary>
		public static string stripInvalidCharsFromRegistryStr(string str)
		{
			if (str.Contains(Convert.ToChar(0).ToString()))
			{
				str = str.Substring(0, str.IndexOf(Convert.ToChar(0)));
			}

			return str;
		}

		/// <summary>
		/// Clears the list and adds at most one entry per simulator, taking the first source in
		/// each chain that yields a path. Each appPath is the found folder with the executable name
		/// appended directly, so the folder is expected to end in a separator: D:\FSX\ gives
		/// D:\FSX\fsx.exe.
		/// </summary>
		public void DetectSimulators()
		{
			Simulator s = null;
			this.Clear();

			//FSX
			string path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(Registry.LocalMachine,@"Software\Microsoft\Microsoft Games\Flight Simulator\10.0","AppPath" ));
			if (!string.IsNullOrEmpty(path))
			{
				s = new Simulator()
				{
					id = 1,
					fullname = "Microsoft Flight Simulator X",
					shortname = "FSX",
					sceneryLocation = Global.getSceneryPath("fsx"),
					appPath = string.Format("{0}fsx.exe", path)
				};
				Add(s);
			}
			else
			{
				// Second FSX source is SetupPath in the 32-bit registry view; paths containing
				// Steam are skipped so that the Steam Edition, checked below, is not listed as
				// plain FSX.
				path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(Registry.LocalMachine, @"Software\WOW6432Node\Microsoft\Microsoft Games\Flight Simulator\10.0", "SetupPath"));
				//10/16/13 - exclude Steam version from this if it's in here.
				if (!string.IsNullOrEmpty(path) && path.Contains("Steam") == false)
				{
					s = new Simulator()
					{
						id = 1,
						fullname = "Microsoft Flight Simulator X",
						shortname = "FSX",
						sceneryLocation = Global.getSceneryPath("fsx"),
						appPath = string.Format("{0}fsx.exe", path)
					};
					Add(s);
				}
				else
				{
					path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(Registry.CurrentUser,@"Software\Microsoft\Microsoft Games\Flight Simulator\10.0", "SetupPath"));
					//10/16/13 - exclude Steam version from this if it's in here.
					if (!string.IsNullOrEmpty(path) && path.Contains( "Steam") == false)
					{
						s = new Simulator()
						{
							id = 1,
							fullname = "Microsoft Flight Simulator X",
							shortname = "FSX",
							sceneryLocation = Global.getSceneryPath("fsx"),
							appPath = string.Format("{0}fsx.exe", path)
						};
						Add(s);
					}
					else
					{
						//8/30/14 - default installation path: C:\Program Files (x86)\Microsoft Games\Microsoft Flight Simulator X
						string defaultPath = @"C:\Program Files (x86)\Microsoft Games\Microsoft Flight Simulator X\";
						// Last resort when no registry value is found: the fixed default folder,
						// accepted only if fsx.exe exists there.
						if (File.Exists(defaultPath + "fsx.exe"))
						{
							s = new Simulator()
							{
								id = 1,
								fullname = "Microsoft Flight Simulator X",
								shortname = "FSX",
								sceneryLocation = Global.getSceneryPath("fsx"),
								appPath = string.Format("{0}fsx.exe", defaultPath)
							};
							Add(s);
						}
					}
				}
			}

			//FSX:SE
			path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(@"Software\Microsoft\Microsoft Games\Flight Simulator - Steam Edition\10.0", "AppPath"));
			// The Steam Edition is looked up by its own key first, through the two-argument
			// RegistryReader.Read overload.
			if (!string.IsNullOrEmpty(path))
			{
				s = new Simulator()
				{
					id = 2,
					fullname = "Microsoft Flight Simulator Steam Edition",
					shortname = "FSX:SE",
					sceneryLocation = Global.getSceneryPath("fsx:se"),
					appPath = string.Format("{0}fsx.exe", path)
				};
				Add(s);
			}
			else
			{
				//10/16/13 - missed that Steam path is in CURRENT_USER
				path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(Registry.CurrentUser, @"Software\Microsoft\Microsoft Games\Flight Simulator\10.0", "AppPath"));
				// Fallback: the HKEY_CURRENT_USER FSX key counts as the Steam Edition only when
				// its AppPath contains Steam, mirroring the Steam exclusion in the FSX chain.
				if (!string.IsNullOrEmpty(path) && path.Contains("Steam"))
				{
					s = new Simulator()
					{
						id = 2,
						fullname = "Microsoft Flight Simulator Steam Edition",
						shortname = "FSX:SE",
						sceneryLocation = Global.getSceneryPath("fsx:se"),
						appPath = string.Format("{0}fsx.exe", path)
					};
					Add(s);
				}
				else
				{
					//8/30/14 - default installation path: "C:\Program Files (x86)\Steam\steamapps\common\FSX\fsx.exe"
					string defaultPath = @"C:\Program Files (x86)\Steam\steamapps\common\FSX\";
					if (File.Exists(defaultPath + "fsx.exe"))
					{
						s = new Simulator()
						{
							id = 2,
							fullname = "Microsoft Flight Simulator Steam Edition",
							shortname = "FSX:SE",
							sceneryLocation = Global.getSceneryPath("fsx:se"),
							appPath = string.Format("{0}fsx.exe", defaultPath)
						};
						Add(s);
					}
				}
			}

			//P3D (2.5)
			path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(@"Software\Lockheed Martin\Prepar3d", "AppPath"));
			// The first Prepar3D has a single source; when its key is missing it is not listed.
			if (!string.IsNullOrEmpty(path))
			{
				s = new Simulator()
				{
					id = 3,
					fullname = "Lockheed Martin Prepar3D",
					shortname = "Prepar3d",
					sceneryLocation = Global.getSceneryPath("p3d"),
					appPath = string.Format("{0}prepar3d.exe", path)
				};
				Add(s);
			}

			//P3D v2
			path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(@"Software\Lockheed Martin\Prepar3d v2", "AppPath"));
			if (!string.IsNullOrEmpty(path))
			{
				s = new Simulator()
				{
					id = 4,
					fullname = "Lockheed Martin Prepar3D v2",
					shortname = "Prepar3d v2",
					sceneryLocation = Global.getSceneryPath("p3dv2"),
					appPath = string.Format("{0}prepar3d.exe", path)
				};
				Add(s);
			}

			//P3D v3
			path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(@"Software\Lockheed Martin\Prepar3d v3", "AppPath"));
			if (!string.IsNullOrEmpty(path))
			{
				s = new Simulator()
				{
					id = 5,
					fullname = "Lockheed Martin Prepar3D v3",
					shortname = "Prepar3d v3",
					sceneryLocation = Global.getSceneryPath("p3dv3"),
					appPath = string.Format("{0}prepar3d.exe", path)
				};
				Add(s);
			}
			else
			{
				// For v3, v4 and v5 the fallback is SetupPath under the 32-bit registry view of
				// HKEY_LOCAL_MACHINE.
				path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(Registry.LocalMachine, @"Software\WOW6432Node\Lockheed Martin\Prepar3d v3", "SetupPath"));
				if (!string.IsNullOrEmpty(path))
				{
					s = new Simulator()
					{
						id = 5,
						fullname = "Lockheed Martin Prepar3D v3",
						shortname = "Prepar3d v3",
						sceneryLocation = Global.getSceneryPath("p3dv3"),
						appPath = string.Format("{0}prepar3d.exe", path)
					};
					Add(s);
				}
			}

			//P3D v4
			path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(@"Software\Lockheed Martin\Prepar3d v4", "AppPath"));
			if (!string.IsNullOrEmpty(path))
			{
				s = new Simulator()
				{
					id = 6,
					fullname = "Lockheed Martin Prepar3D v4",
					shortname = "Prepar3d v4",
					sceneryLocation = Global.getSceneryPath("p3dv4"),
					appPath = string.Format("{0}prepar3d.exe", path)
				};
				Add(s);
			}
			else
			{
				path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(Registry.LocalMachine, @"Software\WOW6432Node\Lockheed Martin\Prepar3d v4", "SetupPath"));
				if (!string.IsNullOrEmpty(path))
				{
					s = new Simulator()
					{
						id = 6,
						fullname = "Lockheed Martin Prepar3D v4",
						shortname = "Prepar3d v4",
						sceneryLocation = Global.getSceneryPath("p3dv4"),
						appPath = string.Format("{0}prepar3d.exe", path)
					};
					Add(s);
				}
			}

			//P3D v5
			path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(@"Software\Lockheed Martin\Prepar3d v5", "AppPath"));
			if (!string.IsNullOrEmpty(path))
			{
				s = new Simulator()
				{
					id = 7,
					fullname = "Lockheed Martin Prepar3D v5",
					shortname = "Prepar3d v5",
					sceneryLocation = Global.getSceneryPath("p3dv5"),
					appPath = string.Format("{0}prepar3d.exe", path)
				};
				Add(s);
			}
			else
			{
				path = stripInvalidCharsFromRegistryStr(RegistryReader.Read(Registry.LocalMachine, @"Software\WOW6432Node\Lockheed Martin\Prepar3d v5", "SetupPath"));
				if (!string.IsNullOrEmpty(path))
				{
					s = new Simulator()
					{
						id = 7,
						fullname = "Lockheed Martin Prepar3D v5",
						shortname = "Prepar3d v5",
						sceneryLocation = Global.getSceneryPath("p3dv5"),
						appPath = string.Format("{0}prepar3d.exe", path)
					};
					Add(s);
				}
			}
			// Snapshots each found simulator's scenery.cfg into originalSceneryContent. A missing
			// or unreadable file is logged and leaves the field null, and the simulator stays in
			// the list.
			foreach (Simulator sim in this)
			{
				try
				{
					StreamReader sr = new StreamReader(sim.sceneryLocation);
					sim.originalSceneryContent = sr.ReadToEnd();
					sr.Close();
				}
				catch (Exception ex)
				{
					Log.Error(ex.ToString());
				}
			}
		}
    }

	/// <summary>
	/// Plain record of one simulators row. originalSceneryContent holds the scenery.cfg text as it
	/// was read, and appPath holds the full path to the simulator's executable.
	/// </summary>
	public class Simulator
	{
		public int id;
		public string fullname;
		public string shortname;
		public string sceneryLocation;
		public string originalSceneryContent;
		public string appPath;

		public Simulator()
		{
		}

		/// <summary>
		/// Loads the row with this id. If no row matches, the fields keep their defaults: id 0 and
		/// null strings. Errors are logged, never thrown.
		/// </summary>
		public Simulator(int simID)
		{
			try
			{
				SQLiteDatabase mdb = new SQLiteDatabase(Global.ApplicationDBPath);
				string s = string.Format("SELECT * FROM simulators WHERE Id = {0}", simID);
				using (SQLiteDataReader rs = mdb.GetDataReader(s))
				{
					while (rs.Read())
					{
						try
						{
							id = rs.GetInt32(0);
							fullname = rs.GetString(1);
							shortname = rs.GetString(2);
							sceneryLocation = rs.GetString(3);
							if (!rs.IsDBNull(4))
							{
								originalSceneryContent = rs.GetString(4);
							}
							if (!rs.IsDBNull(5))
							{
								appPath = rs.GetString(5);
							}
							// The scenery.cfg file is read after the row, so its current text
							// replaces the content stored in column 4; the stored text is kept
							// only when reading the file fails.
							StreamReader sr = new StreamReader(sceneryLocation);
							originalSceneryContent = sr.ReadToEnd();
							sr.Close();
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
	}
}
