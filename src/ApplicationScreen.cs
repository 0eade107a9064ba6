/*
 * Main window of a scenery profile manager, built around a list view with two levels: one entry
 * per configured simulator, and, once a simulator is opened, a ".." entry followed by that
 * simulator's profiles. Double-click and right-click handlers move between the levels and enable
 * or disable entries of the context menu and the Profiles menu by index, so those indexes must
 * match the item order set in InitializeComponent. Global.currentSimID is set when a simulator is
 * opened and is read by the new, edit, apply and group actions. Applying a profile writes the
 * scenery content, then opens FSUIPC to decide whether to refresh the running simulator, restart
 * it or launch it. The FSUIPC connection is closed in FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FSUIPC;
using System.Linq;
using System.Threading;
using Localization;
using System.Reflection;
using System.Diagnostics;
using System.IO;

namespace SceneryProfiler
{
	public class ApplicationScreen : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem quitToolStripMenuItem;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem newSceneryProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editThisProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem activateThisProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteThisProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem resetMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private LanguageBar languageBar;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.ToolStripMenuItem profilesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newSceneryProfileToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem editThisProfileToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem applyThisProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteThisProfileToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem groupsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem manageGroupsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gestionDesGroupesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backupNowToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkDatabaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setSimulatorsPathToolStripMenuItem;
		/// <summary>
		/// FSUIPC offset that receives Global.REFRESH_SCENERY when a profile is applied to a
		/// running simulator other than ids 6 and 7; FSUIPCConnection.Process sends the value.
		/// </summary>
		private Offset<int> sendControl = new Offset<int>(0x3110, true);

		/// <summary>
		/// InitializeComponent must run first, because it creates languageBar, helpProvider1 and
		/// the components container used below. The simulator list is loaded last, once the
		/// controls and help are set up.
		/// </summary>
		public ApplicationScreen()
		{
			this.InitializeComponent();
			// The window title comes from the assembly's AssemblyTitleAttribute, not from the
			// designer resources.
			this.Text = GetAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title);
			if (components == null)
				components = new System.ComponentModel.Container();
			// Adding the culture manager to components means it is disposed together with the form
			// in Dispose.
			this.languageBar.cultureManager1 = new CultureManager(this.components);
			this.languageBar.cultureManager1.ManagedControl = this;
			//Subscribe to the form help
			HelpRequested += new System.Windows.Forms.HelpEventHandler(this.About_HelpRequested);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.About_HelpButtonClicked);
			// The upper-case two-letter language of the current culture picks the help file; for
			// example, a French culture gives "Scenery Profiler Help_FR.chm".
			string language = Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName.ToUpper();
			string fileName = string.Format("Scenery Profiler Help_{0}.chm", language);
			HTMLHelpClass.HelpNamespace = HTMLHelpClass.GetLocalHelpFileName(fileName);
			this.helpProvider1.HelpNamespace = HTMLHelpClass.GetLocalHelpFileName(fileName);

			this.LoadInitialList();

		}
		/// <summary>
		/// Returns the selector applied to the executing assembly's attribute of type T.
		/// Attribute.GetCustomAttribute returns null when the attribute is absent, and the selector
		/// is then called with null.
		/// </summary>
		public string GetAssemblyAttribute<T>(Func<T, string> value) where T : Attribute
		{
			T attribute = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
			return value.Invoke(attribute);
		}
		/// <summary>
		/// The caption help button and F1 both open topic id "7" of the help file chosen in the
		/// constructor.
		/// </summary>
		private void About_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Help.ShowHelp(this, HTMLHelpClass.HelpNamespace, HelpNavigator.TopicId, "7");
		}
		private void About_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			Help.ShowHelp(this, HTMLHelpClass.HelpNamespace, HelpNavigator.TopicId, "7");
		}
		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OptionsForm optionsForm = new OptionsForm();
			optionsForm.ShowDialog();
		}
		private void quitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.ExitThread();
		}
		/// <summary>
		/// Item Tag holds -1 for the ".." entry, a simulator id for simulator entries, and a
		/// profile id for profile entries. The branch is chosen by that Tag and by the item Name.
		/// </summary>
		private void listView1_DoubleClick(object sender, EventArgs e)
		{
			if (this.listView1.SelectedItems.Count == 1)
			{
				ListViewItem item = this.listView1.SelectedItems[0];
				int profileID = (int)item.Tag;
				// ".." returns to the simulator level, so the Profiles and Groups menus are hidden
				// and the profile actions are disabled.
				if (profileID == -1)
				{
					this.LoadInitialList();
					this.profilesMenuItem.Visible = false;
					profilesMenuItem.DropDownItems[0].Enabled = false;
					profilesMenuItem.DropDownItems[1].Enabled = false;
					profilesMenuItem.DropDownItems[2].Enabled = false;
					profilesMenuItem.DropDownItems[3].Enabled = false;
					this.groupsToolStripMenuItem.Visible = false;
				}
				else if (item.Name == "simulator")
				{
					// Opening a simulator stores its id as the current simulator, lists its
					// profiles, and enables only "new" in the Profiles menu until a profile is
					// selected.
					Global.currentSimID = profileID;
					this.RefreshItemView();
					this.profilesMenuItem.Visible = true;
					profilesMenuItem.DropDownItems[0].Enabled = true;
					profilesMenuItem.DropDownItems[1].Enabled = false;
					profilesMenuItem.DropDownItems[2].Enabled = false;
					profilesMenuItem.DropDownItems[3].Enabled = false;
					this.groupsToolStripMenuItem.Visible = true;
				}
				else
				{
					// Any other entry is a profile and opens in edit mode; the list is rebuilt
					// only when the dialog returns OK.
					var profileScreen = new ProfileScreen(EditMode.edit, Global.currentSimID, (int)item.Tag);
					if (profileScreen.ShowDialog() == DialogResult.OK)
					{
						this.RefreshItemView();
					}
				}

			}
		}
		/// <summary>
		/// Adds one entry for each of the fixed ids 1 to 7 that appears in Global.Simulators, each
		/// with its own caption and image index. The Name "simulator" separates these entries from
		/// profile entries, which have no Name, and the Tag holds the simulator id that
		/// double-click copies into Global.currentSimID.
		/// </summary>
		private void LoadInitialList()
		{

			this.listView1.Items.Clear();
			if (Global.Simulators.Any(s => s.id == 1))
			{
				ListViewItem item = new ListViewItem("Microsoft Flight Simulator X");
				item.Tag = 1;
				item.ImageIndex = 0;
				item.Name = "simulator";
				this.listView1.Items.Add(item);
			}
			if (Global.Simulators.Any(s => s.id == 2))
			{
				ListViewItem item = new ListViewItem("Microsoft Flight Simulator Steam Edition");
				item.Tag = 2;
				item.ImageIndex = 0;
				item.Name = "simulator";
				this.listView1.Items.Add(item);
			}
			if (Global.Simulators.Any(s => s.id == 3))
			{
				ListViewItem item = new ListViewItem("Lockheed Martin Prepar3D");
				item.Tag = 3;
				item.ImageIndex = 2;
				item.Name = "simulator";
				this.listView1.Items.Add(item);
			}
			if (Global.Simulators.Any(s => s.id == 4))
			{
				ListViewItem item = new ListViewItem("Lockheed Martin Prepar3D v2");
				item.Tag = 4;
				item.ImageIndex = 1;
				item.Name = "simulator";
				this.listView1.Items.Add(item);
			}
			if (Global.Simulators.Any(s => s.id == 5))
			{
				ListViewItem item = new ListViewItem("Lockheed Martin Prepar3D v3");
				item.Tag = 5;
				item.ImageIndex = 2;
				item.Name = "simulator";
				this.listView1.Items.Add(item);
			}
			if (Global.Simulators.Any(s => s.id == 6))
			{
				ListViewItem item = new ListViewItem("Lockheed Martin Prepar3D v4");
				item.Tag = 6;
				item.ImageIndex = 5;
				item.Name = "simulator";
				this.listView1.Items.Add(item);
			}

			if (Global.Simulators.Any(s => s.id == 7))
			{
				ListViewItem item = new ListViewItem("Lockheed Martin Prepar3D v5");
				item.Tag = 7;
				item.ImageIndex = 5;
				item.Name = "simulator";
				this.listView1.Items.Add(item);
			}
		}
		/// <summary>
		/// On a right-click over the focused item, sets up the menus for that level. Context menu
		/// indexes are 0 reset, 1 separator, 2 new, 3 edit, 4 apply, 5 delete, 6 separator, 7
		/// groups. A simulator entry enables only reset among these; a profile entry enables
		/// everything from new through index 6.
		/// </summary>
		private void listView1_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				ListViewItem focusedItem = this.listView1.FocusedItem;
				if (focusedItem == null)
				{
					return;
				}
				int profileID = (int)focusedItem.Tag;
				if (focusedItem.Bounds.Contains(e.Location))
				{
					if (focusedItem.Name == "simulator")
					{
						this.contextMenuStrip1.Items[0].Enabled = true;
						this.contextMenuStrip1.Items[2].Enabled = false;
						this.contextMenuStrip1.Items[3].Enabled = false;
						this.contextMenuStrip1.Items[4].Enabled = false;
						this.contextMenuStrip1.Items[5].Enabled = false;
						this.contextMenuStrip1.Items[6].Enabled = false;
						this.profilesMenuItem.Visible = true;
						this.profilesMenuItem.DropDownItems[0].Enabled = true;
						this.profilesMenuItem.DropDownItems[1].Enabled = false;
						this.profilesMenuItem.DropDownItems[2].Enabled = false;
						this.profilesMenuItem.DropDownItems[3].Enabled = false;
						this.groupsToolStripMenuItem.Visible = true;
					}
					else
					{
						this.contextMenuStrip1.Items[0].Enabled = false;
						this.contextMenuStrip1.Items[2].Enabled = true;
						this.contextMenuStrip1.Items[3].Enabled = true;
						this.contextMenuStrip1.Items[4].Enabled = true;
						this.contextMenuStrip1.Items[5].Enabled = true;
						this.contextMenuStrip1.Items[6].Enabled = true;
						this.groupsToolStripMenuItem.Visible = false;
					}
					// The ".." entry (Tag -1) still changes the enable states above, but no
					// context menu is shown for it.
					if (profileID != -1)
					{
						this.contextMenuStrip1.Show(Cursor.Position);
					}
				}
			}
		}
		/// <summary>
		/// A right-click with nothing selected still shows the context menu. If the pointer is not
		/// over the focused item, only "new" (index 2) stays enabled. With exactly one item
		/// selected, this handler only updates the enable states.
		/// </summary>
		private void listView1_MouseUp(object sender, MouseEventArgs e)
		{
			if (this.listView1.SelectedItems.Count == 0 && e.Button == MouseButtons.Right)
			{
				this.contextMenuStrip1.Items[0].Enabled = true;
				ListViewItem focusedItem = this.listView1.FocusedItem;
				if ((focusedItem == null) || !focusedItem.Bounds.Contains(e.Location))
				{
					this.contextMenuStrip1.Items[0].Enabled = false;
					this.contextMenuStrip1.Items[2].Enabled = true;
					this.contextMenuStrip1.Items[3].Enabled = false;
					this.contextMenuStrip1.Items[4].Enabled = false;
					this.contextMenuStrip1.Items[5].Enabled = false;
					this.contextMenuStrip1.Items[6].Enabled = false;
				}
				this.contextMenuStrip1.Show(Cursor.Position);
			}
			else if (this.listView1.SelectedItems.Count == 1)
			{
				// The ".." entry is recognised here by its Text rather than by its Tag of -1.
				if (this.listView1.FocusedItem.Text == "..")
				{
					this.contextMenuStrip1.Items[2].Enabled = false;
					this.contextMenuStrip1.Items[3].Enabled = false;
					this.contextMenuStrip1.Items[4].Enabled = false;
					this.contextMenuStrip1.Items[5].Enabled = false;
					this.contextMenuStrip1.Items[6].Enabled = false;
					profilesMenuItem.DropDownItems[0].Enabled = true;
					profilesMenuItem.DropDownItems[1].Enabled = false;
					profilesMenuItem.DropDownItems[2].Enabled = false;
					profilesMenuItem.DropDownItems[3].Enabled = false;
				}
				else
				{
					this.contextMenuStrip1.Items[2].Enabled = true;
					this.contextMenuStrip1.Items[3].Enabled = true;
					this.contextMenuStrip1.Items[4].Enabled = true;
					this.contextMenuStrip1.Items[5].Enabled = true;
					this.contextMenuStrip1.Items[6].Enabled = true;
					profilesMenuItem.DropDownItems[0].Enabled = true;
					profilesMenuItem.DropDownItems[1].Enabled = true;
					profilesMenuItem.DropDownItems[2].Enabled = true;
					profilesMenuItem.DropDownItems[3].Enabled = true;
				}
			}
		}
		private void newSceneryProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A new profile is opened with id 0 for the current simulator.
			var profileScreen = new ProfileScreen(EditMode.nouveau, Global.currentSimID, 0);
			if (profileScreen.ShowDialog() == DialogResult.OK)
			{
				this.RefreshItemView();
			}
		}
		/// <summary>
		/// Acts only when exactly one item is selected; otherwise returns without doing anything.
		/// </summary>
		private void editThisProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListViewItem item = null;
			if (this.listView1.SelectedItems.Count == 1)
			{
				item = this.listView1.SelectedItems[0];
			}
			if (item == null)
			{
				return;
			}
			var profileScreen = new ProfileScreen(EditMode.edit, Global.currentSimID, (int)item.Tag);
			if (profileScreen.ShowDialog() == DialogResult.OK)
			{
				this.RefreshItemView();
			}

		}
		/// <summary>
		/// Applies the selected profile to the current simulator. The scenery content is written
		/// first; openFSUIPC then sets Global.isSimRunning, which chooses the next step. Every
		/// exception is logged through Serilog and nothing is shown to the user.
		/// </summary>
		private void activateThisProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListViewItem item = null;
			if (this.listView1.SelectedItems.Count == 1)
			{
				item = this.listView1.SelectedItems[0];
			}
			if (item == null)
			{
				return;
			}
			// The options are read here for the refreshim and launchSimulator flags used below.
			Options opt = new Options();
			try
			{
				ProfileItems profileItems = new ProfileItems((int)item.Tag);
				SceneryItems items = new SceneryItems(Global.currentSimID);

				items.setSceneryCfgContent(this.languageBar.toolStripProgressBar, profileItems, Global.currentSimID);
				
				openFSUIPC();
				try
				{
					// dlr starts as Yes, so when the refreshim option is set, the refresh goes
					// ahead without asking.
					DialogResult dlr = DialogResult.Yes;
					if (Global.isSimRunning)
					{
						if (!opt.refreshim)
						{
							dlr = MessageBox.Show(this, SceneryProfiler.Properties.Resources.RefreshScenery, SceneryProfiler.Properties.Resources.SimulatorRunning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						}
						if (dlr == DialogResult.Yes)
						{
							// For ids 6 and 7 (listed as Prepar3D v4 and v5 by LoadInitialList),
							// the user is asked to restart the simulator instead of getting a
							// scenery refresh control.
							if (Global.currentSimID == 6 || Global.currentSimID == 7)
							{
								dlr = MessageBox.Show(this, SceneryProfiler.Properties.Resources.restartSim, SceneryProfiler.Properties.Resources.SimulatorRunning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (dlr == DialogResult.Yes)
								{
									//close P3D
									Process[] aP3DProcess = Process.GetProcessesByName("Prepar3D");
									// Only the first process named "Prepar3D" is closed and
									// killed. The simulator is started again from its appPath only
									// when such a process was found.
									if (aP3DProcess.Length > 0)
									{
										aP3DProcess[0].CloseMainWindow();
										aP3DProcess[0].Kill();

										//Open
										string path = Global.Simulators.First(s => s.id == Global.currentSimID).appPath;
										Process P3DProcess = new Process();
										P3DProcess.StartInfo.FileName = path;
										P3DProcess.Start();
									}
								}
							}
							else
							{
								// Other simulators get the refresh control: the offset value is
								// set, then Process sends it over the open connection.
								sendControl.Value = Global.REFRESH_SCENERY;
								FSUIPCConnection.Process();
							}
						}
					}
					else if (opt.launchSimulator)
					{
						// When no simulator is running and the launchSimulator option is set, the
						// current simulator is started from its configured appPath.
						string path = Global.Simulators.First(s => s.id == Global.currentSimID).appPath;
						Process simulatorProcess = new Process();
						simulatorProcess.StartInfo.FileName = path;
						simulatorProcess.Start();
					}

				}
				catch (Exception ex)
				{
					Serilog.Log.Error(ex.ToString());
				}
			}
			catch (Exception ex)
			{
				Serilog.Log.Error(ex.ToString());
			}
		}
		/// <summary>
		/// Returns true when at least one process has the given name. Any exception raised while
		/// listing processes gives false.
		/// </summary>
		public bool isProcessRunning(string name)
		{
			try
			{
				if (Process.GetProcessesByName(name).Length > 0)
					return true;
			}
			catch
			{ }
			return false;

		}
		private void deleteThisProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ListViewItem item = null;
			if (this.listView1.SelectedItems.Count == 1)
			{
				item = this.listView1.SelectedItems[0];
			}
			if (item != null)
			{
				// After confirmation, the profile's items are cleared and saved before the profile
				// record itself is deleted, and then the entry is removed from the list.
				if (MessageBox.Show(SceneryProfiler.Properties.Resources.Confirm, SceneryProfiler.Properties.Resources.DeleteProfile, MessageBoxButtons.OKCancel) == DialogResult.OK)
				{
					ProfileItems profileItems = new ProfileItems((int)item.Tag);
					profileItems.Clear();
					profileItems.Save(languageBar.toolStripProgressBar);

					Profile prof = new Profile((int)item.Tag);
					prof.Delete();
					this.listView1.Items.Remove(item);
					this.listView1.Refresh();
				}
			}
		}
		/// <summary>
		/// Reads the scenery configuration from the scenery location of the simulator whose id is
		/// in the selected item's Tag, marks every entry active, and writes it back through
		/// setDefaultSceneryCfgContent. The context menu enables this action only for simulator
		/// entries.
		/// </summary>
		private void resetMenuItem_Click(object sender, EventArgs e)
		{
			ListViewItem item = null;
			if (this.listView1.SelectedItems.Count == 1)
			{
				item = this.listView1.SelectedItems[0];
			}
			if (item != null)
			{
				Simulator simulator = new Simulator(Convert.ToInt32(item.Tag));
				SceneryItems items = new SceneryItems();
				items.getSceneryCfgContent(simulator.sceneryLocation, simulator.id);
				foreach (var itm in items)
				{
					itm.Active = true;
				}
				items.setDefaultSceneryCfgContent(simulator.sceneryLocation, simulator.id);

			}
		}
		/// <summary>
		/// Rebuilds the profile level for Global.currentSimID: a ".." entry (Tag -1, image 3)
		/// first, then one entry per profile (Tag profile id, image 4). Layout is suspended while
		/// the items are replaced.
		/// </summary>
		private void RefreshItemView()
		{
			this.listView1.SuspendLayout();
			this.listView1.Items.Clear();
			ListViewItem item = new ListViewItem("..");
			item.Tag = -1;
			item.ImageIndex = 3;
			this.listView1.Items.Add(item);
			profilesMenuItem.Visible = true;
			profilesMenuItem.DropDownItems[0].Enabled = true;
			foreach (Profile profile in new Profiles(Global.currentSimID))
			{
				item = new ListViewItem(profile.name);
				item.Tag = profile.profileID;
				item.ImageIndex = 4;
				this.listView1.Items.Add(item);
			}

			this.listView1.ResumeLayout();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			About about = new About();
			about.ShowDialog();
		}

		/// <summary>
		/// The Profiles and Groups menu handlers below forward to the matching context menu
		/// handlers, so both menus act on the same selection.
		/// </summary>
		private void newSceneryProfileToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			newSceneryProfileToolStripMenuItem_Click(sender, e);
		}

		private void editThisProfileToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			editThisProfileToolStripMenuItem_Click(sender, e);
		}

		private void applyThisProfileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			activateThisProfileToolStripMenuItem_Click(sender, e);
		}

		private void deleteThisProfileToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			deleteThisProfileToolStripMenuItem_Click(sender, e);
		}

		private void manageGroupsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			gestionDesGroupesToolStripMenuItem_Click(sender, e);
		}

		private void gestionDesGroupesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The group dialog is disposed as soon as it closes.
			using (GroupScreen grpScreen = new GroupScreen(Global.currentSimID))
			{
				grpScreen.ShowDialog();
			}
		}
		/// <summary>
		/// Sets Global.isSimRunning from the result of opening FSUIPC. FSUIPC_ERR_OPEN means the
		/// connection is already open, so it still counts as running. Any other FSUIPC error counts
		/// as not running. Any other exception closes the connection and also counts as not
		/// running.
		/// </summary>
		private void openFSUIPC()
		{
			try
			{
				FSUIPCConnection.Open();

				Global.isSimRunning = true;
			}
			catch (FSUIPCException ex)
			{
				if (ex.FSUIPCErrorCode == FSUIPCError.FSUIPC_ERR_OPEN)
				{
					Global.isSimRunning = true;
				}
				else
				{
					Global.isSimRunning = false;
				}
			}
			catch (Exception)
			{
				//FSX is not running
				FSUIPCConnection.Close();
				Global.isSimRunning = false;
			}
		}
		public bool OnCheckForUpdateFinished(DownloadedVersionInfo versionInfo)
		{
			if (versionInfo.error)
				return false;

			if (versionInfo.installerUrl.Length == 0)
			{
				return false;
			}
			if (versionInfo.latestVersion == null)
			{
				return false;
			}
			Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
			if (currentVersion.CompareTo(versionInfo.latestVersion) >= 0)
			{
				return false;
			}

			string message = string.Format(global::SceneryProfiler.Properties.Resources.newVersion,
				currentVersion, versionInfo.latestVersion);
			return (DialogResult.Yes == MessageBox.Show(this, message, global::SceneryProfiler.Properties.Resources.CheckUpdate, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
		}

		/// <summary>
		/// On error, shows a message and stops. If the user declines, the downloaded installer is
		/// deleted, and deletion failures are ignored. If the user accepts, the installer is
		/// started and this form closes; if the start fails, an error is shown and the file is
		/// deleted.
		/// </summary>
		public void OnDownloadInstallerinished(DownloadInstallerInfo info)
		{
			if (info.error)
			{
				MessageBox.Show(this, global::SceneryProfiler.Properties.Resources.DownloadError,
					global::SceneryProfiler.Properties.Resources.CheckUpdate, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			bool answer = (DialogResult.Yes ==
				MessageBox.Show(this, global::SceneryProfiler.Properties.Resources.downloadNew,
					global::SceneryProfiler.Properties.Resources.CheckUpdate, MessageBoxButtons.YesNo, MessageBoxIcon.Question));
			if (!answer)
			{
				try
				{
					File.Delete(info.path);
				}
				catch { }
				return;
			}
			// Start install
			try
			{
				Process.Start(info.path);
				this.Close();

			}
			catch (Exception)
			{
				MessageBox.Show(this, global::SceneryProfiler.Properties.Resources.InstallerFailed,
					global::SceneryProfiler.Properties.Resources.CheckUpdate, MessageBoxButtons.OK, MessageBoxIcon.Error);
				try
				{
					File.Delete(info.path);
				}
				catch { }
				return;
			}

		}

		private void ApplicationScreen_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		/// <summary>
		/// Closes the FSUIPC connection that openFSUIPC may have opened while applying profiles.
		/// </summary>
		private void ApplicationScreen_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Close any outstanding connections
			FSUIPCConnection.Close();
		}

		private void backupNowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Backups backup = new Backups();
			// A message is shown only when BackupNow reports success; nothing is shown when it
			// returns false.
			if (backup.BackupNow())
			{
				MessageBox.Show(this, global::SceneryProfiler.Properties.Resources.BackupSuccess,
					global::SceneryProfiler.Properties.Resources.BackupTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Restore restore = new Restore();
			restore.ShowDialog();
		}
	    private void checkDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
	    {
            CheckAndRepair checkAndRepair = new CheckAndRepair();
            checkAndRepair.ShowDialog();
        }

	    private void setSimulatorsPathToolStripMenuItem_Click(object sender, EventArgs e)
	    {
            SimPath simpath = new SimPath();
            // After an OK the simulator level is rebuilt, so the list matches the current
            // Global.Simulators.
            if (simpath.ShowDialog() == DialogResult.OK)
            {
                this.LoadInitialList();
            }
        }

        /// <summary>
        /// Disposing components also disposes the culture manager added in the constructor, along
        /// with the image list and the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationScreen));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backupNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.quitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkDatabaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setSimulatorsPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.profilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newSceneryProfileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.editThisProfileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.applyThisProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteThisProfileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.groupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manageGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listView1 = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.resetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.newSceneryProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editThisProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.activateThisProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteThisProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.gestionDesGroupesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.languageBar = new SceneryProfiler.LanguageBar();
			this.menuStrip1.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.helpProvider1.SetHelpKeyword(this.menuStrip1, resources.GetString("menuStrip1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.menuStrip1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("menuStrip1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.menuStrip1, resources.GetString("menuStrip1.HelpString"));
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.profilesMenuItem,
            this.groupsToolStripMenuItem});
			this.menuStrip1.Name = "menuStrip1";
			this.helpProvider1.SetShowHelp(this.menuStrip1, ((bool)(resources.GetObject("menuStrip1.ShowHelp"))));
			// 
			// menuToolStripMenuItem
			// 
			resources.ApplyResources(this.menuToolStripMenuItem, "menuToolStripMenuItem");
			this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.backupNowToolStripMenuItem,
            this.restoreToolStripMenuItem,
            this.toolStripSeparator3,
                this.aboutToolStripMenuItem,
            this.quitToolStripMenuItem});
			this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
			// 
			// optionsToolStripMenuItem
			// 
			resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// backupNowToolStripMenuItem
			// 
			resources.ApplyResources(this.backupNowToolStripMenuItem, "backupNowToolStripMenuItem");
			this.backupNowToolStripMenuItem.Name = "backupNowToolStripMenuItem";
			this.backupNowToolStripMenuItem.Click += new System.EventHandler(this.backupNowToolStripMenuItem_Click);
			// 
			// restoreToolStripMenuItem
			// 
			resources.ApplyResources(this.restoreToolStripMenuItem, "restoreToolStripMenuItem");
			this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// aboutToolStripMenuItem
			// 
			resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// quitToolStripMenuItem
			// 
			resources.ApplyResources(this.quitToolStripMenuItem, "quitToolStripMenuItem");
			this.quitToolStripMenuItem.Name = "quitToolStripMenuItem";
			this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
			// 
			// toolsToolStripMenuItem
			// 
			resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkDatabaseToolStripMenuItem,
            this.setSimulatorsPathToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			// 
			// checkDatabaseToolStripMenuItem
			// 
			resources.ApplyResources(this.checkDatabaseToolStripMenuItem, "checkDatabaseToolStripMenuItem");
			this.checkDatabaseToolStripMenuItem.Name = "checkDatabaseToolStripMenuItem";
			this.checkDatabaseToolStripMenuItem.Click += new System.EventHandler(this.checkDatabaseToolStripMenuItem_Click);
			// 
			// setSimulatorsPathToolStripMenuItem
			// 
			resources.ApplyResources(this.setSimulatorsPathToolStripMenuItem, "setSimulatorsPathToolStripMenuItem");
			this.setSimulatorsPathToolStripMenuItem.Name = "setSimulatorsPathToolStripMenuItem";
			this.setSimulatorsPathToolStripMenuItem.Click += new System.EventHandler(this.setSimulatorsPathToolStripMenuItem_Click);
			// 
			// profilesMenuItem
			// 
			resources.ApplyResources(this.profilesMenuItem, "profilesMenuItem");
			this.profilesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newSceneryProfileToolStripMenuItem1,
            this.editThisProfileToolStripMenuItem1,
            this.applyThisProfileToolStripMenuItem,
            this.deleteThisProfileToolStripMenuItem1});
			this.profilesMenuItem.Name = "profilesMenuItem";
			// 
			// newSceneryProfileToolStripMenuItem1
			// 
			resources.ApplyResources(this.newSceneryProfileToolStripMenuItem1, "newSceneryProfileToolStripMenuItem1");
			this.newSceneryProfileToolStripMenuItem1.Name = "newSceneryProfileToolStripMenuItem1";
			this.newSceneryProfileToolStripMenuItem1.Click += new System.EventHandler(this.newSceneryProfileToolStripMenuItem1_Click);
			// 
			// editThisProfileToolStripMenuItem1
			// 
			resources.ApplyResources(this.editThisProfileToolStripMenuItem1, "editThisProfileToolStripMenuItem1");
			this.editThisProfileToolStripMenuItem1.Name = "editThisProfileToolStripMenuItem1";
			this.editThisProfileToolStripMenuItem1.Click += new System.EventHandler(this.editThisProfileToolStripMenuItem1_Click);
			// 
			// applyThisProfileToolStripMenuItem
			// 
			resources.ApplyResources(this.applyThisProfileToolStripMenuItem, "applyThisProfileToolStripMenuItem");
			this.applyThisProfileToolStripMenuItem.Name = "applyThisProfileToolStripMenuItem";
			this.applyThisProfileToolStripMenuItem.Click += new System.EventHandler(this.applyThisProfileToolStripMenuItem_Click);
			// 
			// deleteThisProfileToolStripMenuItem1
			// 
			resources.ApplyResources(this.deleteThisProfileToolStripMenuItem1, "deleteThisProfileToolStripMenuItem1");
			this.deleteThisProfileToolStripMenuItem1.Name = "deleteThisProfileToolStripMenuItem1";
			this.deleteThisProfileToolStripMenuItem1.Click += new System.EventHandler(this.deleteThisProfileToolStripMenuItem1_Click);
			// 
			// groupsToolStripMenuItem
			// 
			resources.ApplyResources(this.groupsToolStripMenuItem, "groupsToolStripMenuItem");
			this.groupsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manageGroupsToolStripMenuItem});
			this.groupsToolStripMenuItem.Name = "groupsToolStripMenuItem";
			// 
			// manageGroupsToolStripMenuItem
			// 
			resources.ApplyResources(this.manageGroupsToolStripMenuItem, "manageGroupsToolStripMenuItem");
			this.manageGroupsToolStripMenuItem.Name = "manageGroupsToolStripMenuItem";
			this.manageGroupsToolStripMenuItem.Click += new System.EventHandler(this.manageGroupsToolStripMenuItem_Click);
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.ForeColor = System.Drawing.SystemColors.MenuText;
			this.helpProvider1.SetHelpKeyword(this.listView1, resources.GetString("listView1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.listView1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("listView1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.listView1, resources.GetString("listView1.HelpString"));
			this.listView1.LargeImageList = this.imageList1;
			this.listView1.Name = "listView1";
			this.helpProvider1.SetShowHelp(this.listView1, ((bool)(resources.GetObject("listView1.ShowHelp"))));
			this.listView1.SmallImageList = this.imageList1;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
			this.listView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseUp);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "FSX_128x128.ico");
			this.imageList1.Images.SetKeyName(1, "p3d_32x32.ico");
			this.imageList1.Images.SetKeyName(2, "photo-325507.png");
			this.imageList1.Images.SetKeyName(3, "folder_up.png");
			this.imageList1.Images.SetKeyName(4, "scenery_folder.jpg");
			this.imageList1.Images.SetKeyName(5, "default_thumbnail.jpg");
			// 
			// contextMenuStrip1
			// 
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			this.helpProvider1.SetHelpKeyword(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.contextMenuStrip1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("contextMenuStrip1.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.contextMenuStrip1, resources.GetString("contextMenuStrip1.HelpString"));
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetMenuItem,
            this.toolStripSeparator1,
            this.newSceneryProfileToolStripMenuItem,
            this.editThisProfileToolStripMenuItem,
            this.activateThisProfileToolStripMenuItem,
            this.deleteThisProfileToolStripMenuItem,
            this.toolStripSeparator2,
            this.gestionDesGroupesToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.helpProvider1.SetShowHelp(this.contextMenuStrip1, ((bool)(resources.GetObject("contextMenuStrip1.ShowHelp"))));
			// 
			// resetMenuItem
			// 
			resources.ApplyResources(this.resetMenuItem, "resetMenuItem");
			this.resetMenuItem.Name = "resetMenuItem";
			this.resetMenuItem.Click += new System.EventHandler(this.resetMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// newSceneryProfileToolStripMenuItem
			// 
			resources.ApplyResources(this.newSceneryProfileToolStripMenuItem, "newSceneryProfileToolStripMenuItem");
			this.newSceneryProfileToolStripMenuItem.Name = "newSceneryProfileToolStripMenuItem";
			this.newSceneryProfileToolStripMenuItem.Click += new System.EventHandler(this.newSceneryProfileToolStripMenuItem_Click);
			// 
			// editThisProfileToolStripMenuItem
			// 
			resources.ApplyResources(this.editThisProfileToolStripMenuItem, "editThisProfileToolStripMenuItem");
			this.editThisProfileToolStripMenuItem.Name = "editThisProfileToolStripMenuItem";
			this.editThisProfileToolStripMenuItem.Click += new System.EventHandler(this.editThisProfileToolStripMenuItem_Click);
			// 
			// activateThisProfileToolStripMenuItem
			// 
			resources.ApplyResources(this.activateThisProfileToolStripMenuItem, "activateThisProfileToolStripMenuItem");
			this.activateThisProfileToolStripMenuItem.Name = "activateThisProfileToolStripMenuItem";
			this.activateThisProfileToolStripMenuItem.Click += new System.EventHandler(this.activateThisProfileToolStripMenuItem_Click);
			// 
			// deleteThisProfileToolStripMenuItem
			// 
			resources.ApplyResources(this.deleteThisProfileToolStripMenuItem, "deleteThisProfileToolStripMenuItem");
			this.deleteThisProfileToolStripMenuItem.Name = "deleteThisProfileToolStripMenuItem";
			this.deleteThisProfileToolStripMenuItem.Click += new System.EventHandler(this.deleteThisProfileToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// gestionDesGroupesToolStripMenuItem
			// 
			resources.ApplyResources(this.gestionDesGroupesToolStripMenuItem, "gestionDesGroupesToolStripMenuItem");
			this.gestionDesGroupesToolStripMenuItem.Name = "gestionDesGroupesToolStripMenuItem";
			this.gestionDesGroupesToolStripMenuItem.Click += new System.EventHandler(this.gestionDesGroupesToolStripMenuItem_Click);
			// 
			// helpProvider1
			// 
			resources.ApplyResources(this.helpProvider1, "helpProvider1");
			// 
			// languageBar
			// 
			resources.ApplyResources(this.languageBar, "languageBar");
			this.helpProvider1.SetHelpKeyword(this.languageBar, resources.GetString("languageBar.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this.languageBar, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("languageBar.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.languageBar, resources.GetString("languageBar.HelpString"));
			this.languageBar.Name = "languageBar";
			this.helpProvider1.SetShowHelp(this.languageBar, ((bool)(resources.GetObject("languageBar.ShowHelp"))));
			// 
			// ApplicationScreen
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.Controls.Add(this.languageBar);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, resources.GetString("$this.HelpString"));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ApplicationScreen";
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ApplicationScreen_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ApplicationScreen_FormClosed);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        #endregion

    }
}
