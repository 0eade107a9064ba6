using System.Collections.Generic;
using System;
using System.IO;

namespace SceneryProfiler
{
	public class SceneryItem
	{
		public string Title;
		public string LocalScenery;
		public int Layer;
		public bool Active;
		public bool Required;
		public string addonTitle;
		public bool isAddOn;
		public SceneryItem()
		{
		}
		/// <summary>
		/// Returns Title, so a control that lists these items through ToString shows the title.
		/// </summary>
		public override string ToString()
		{
			return Title;
		}
		/// <summary>
		/// Returns Layer boxed as object, not Title.
		/// </summary>
		public object GetValue()
		{
			return Layer;
		}
	}

	/// <summary>
	/// Program-wide state: where the database lives, the simulators known at start, the simulator
	/// whose profiles are shown, and the default locations and names of the supported simulators.
	/// </summary>
	static class Global
	{
		public static string ApplicationDBPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SceneryProfiler", "SceneryProfiler.db");
		public static string dbPassword = string.Empty;
		public static SimulatorList Simulators;
		public static int currentSimID;
		public static bool isSimRunning;
		public static bool hasAddOnChanged;
		// The simulator control "refresh scenery", written to FSUIPC offset 0x3110.
		public const int REFRESH_SCENERY = 65562;

		private static readonly string[] simKeys = { "fsx", "fsx:se", "p3d", "p3dv2", "p3dv3", "p3dv4", "p3dv5" };
		private static readonly string[] simFolders = { "Microsoft\\FSX", "Microsoft\\FSX-SE", "Lockheed Martin\\Prepar3D", "Lockheed Martin\\Prepar3D v2", "Lockheed Martin\\Prepar3D v3", "Lockheed Martin\\Prepar3D v4", "Lockheed Martin\\Prepar3D v5" };
		private static readonly string[] simNames = { "Microsoft Flight Simulator X", "Microsoft Flight Simulator Steam Edition", "Lockheed Martin Prepar3D", "Lockheed Martin Prepar3D v2", "Lockheed Martin Prepar3D v3", "Lockheed Martin Prepar3D v4", "Lockheed Martin Prepar3D v5" };

		/// <summary>
		/// The default scenery.cfg of the simulator with this key, such as "fsx" or "p3dv4".
		/// </summary>
		public static string getSceneryPath(string simulator)
		{
			string folder = simFolders[Array.IndexOf(simKeys, simulator)].Replace('\\', Path.DirectorySeparatorChar);
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), folder, "scenery.cfg");
		}

		/// <summary>
		/// The default scenery.cfg of the simulator with this id, 1 to 7.
		/// </summary>
		public static string getSceneryPath(int simID)
		{
			return getSceneryPath(simKeys[simID - 1]);
		}

		public static string getFlightSimName(int simID)
		{
			return simNames[simID - 1];
		}
	}

	public class SceneryProfileItems : List<SceneryProfileItem>
	{
		public SceneryProfileItems()
		{
		}
	}

	public class SceneryProfileItem
	{
		public int profileID;
		public string title;
		public SceneryProfileItem()
		{
		}
	}
}
