using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using FSUIPC;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using Microsoft.Win32;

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
