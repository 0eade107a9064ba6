/*
 * Drives the main window through its private controls and handlers, reached by reflection from
 * TestBase. The tests cover simulator detection, moving between simulators and their profiles,
 * applying, deleting and resetting profiles, switching language, the help path and quitting.
 * Select and DoubleClick act in place of the mouse: they set the list's selection, then call the
 * handler that a real click would raise. Tests that start or close a simulator use a sleeping
 * process named Prepar3D and shell scripts that create a marker file, so launches and closes can
 * be observed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class ApplicationScreenTests : TestBase
    {
        private static ApplicationScreen Open()
        {
            var screen = new ApplicationScreen();
            screen.Show();
            return screen;
        }

        /// <summary>
        /// Texts of all list rows in display order; the tests compare whole arrays, so both order
        /// and any extra row matter.
        /// </summary>
        private static string[] ListedTexts(ApplicationScreen screen)
        {
            return Field<ListView>(screen, "listView1").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Setting the selection alone runs none of the screen's code, so once this row is the only
        /// selected and focused one, the MouseUp handler is called as a left click would call it.
        /// First throws when no row has this text, which fails the test at that point.
        /// </summary>
        private static void Select(ApplicationScreen screen, string text)
        {
            var list = Field<ListView>(screen, "listView1");
            list.SelectedItems.Clear();
            ListViewItem item = list.Items.Cast<ListViewItem>().First(i => i.Text == text);
            item.Selected = true;
            list.FocusedItem = item;
            Call(screen, "listView1_MouseUp", list, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        private static void DoubleClick(ApplicationScreen screen, string text)
        {
            Select(screen, text);
            // The handler is called with the screen as sender, after Select has made the row the
            // selected and focused one.
            Call(screen, "listView1_DoubleClick", screen, EventArgs.Empty);
        }

        [Fact]
        public void StartDetectsSimulatorsOnFirstRunThenReadsThemFromTheDatabase()
        {
            const string company = @"Software\Lockheed Martin", key = company + @"\Prepar3d v5";
            // The first key that this test creates, removed afterwards with what it holds.
            string created;
            // Creating the simulator key also creates the company key when that is missing. In
            // that case the whole company key is deleted afterwards; if the company key already
            // existed, only the Prepar3d v5 key under it is deleted, so keys that were there
            // before are kept.
            using (RegistryKey existing = Registry.CurrentUser.OpenSubKey(company))
                created = existing == null ? company : key;
            using (RegistryKey simKey = Registry.CurrentUser.CreateSubKey(key))
                simKey.SetValue("AppPath", Folder + Path.DirectorySeparatorChar);
            try
            {
                // Start runs inside try/finally so the registry is cleaned even if Start throws.
                Program.Start();
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(created);
            }
            // After the first run, the stored options no longer have firstRun set.
            Assert.False(new Options().firstRun);

            // The registry key is gone by now, so finding simulator 7 with its path on this second
            // Start shows that it was read back from what the first Start stored.
            Program.Start();
            Simulator detected = Global.Simulators.First(s => s.id == 7);
            Assert.Equal(Path.Combine(Folder, "prepar3d.exe"), detected.appPath);
            using (var screen = Open())
            {
                Assert.Contains("Lockheed Martin Prepar3D v5", ListedTexts(screen));
                // Opening the window sets the help path to the English help file in the program's
                // own folder.
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scenery Profiler Help_EN.chm"), HTMLHelpClass.HelpNamespace);
            }
        }

        [Fact]
        public void DoubleClickOpensASimulatorsProfilesAndDotDotGoesBack()
        {
            // Simulator 4 is never added, so its profile must not appear under simulator 3; the
            // ".." row comes first and leads back to the simulator list.
            AddSimulator(3);
            SaveProfile(3, "Europe", "Airport EGLL");
            SaveProfile(4, "Other simulator");
            using (var screen = Open())
            {
                DoubleClick(screen, "Lockheed Martin Prepar3D");
                Assert.Equal(new[] { "..", "Europe" }, ListedTexts(screen));
                // Opening a simulator also makes it the current one in Global.
                Assert.Equal(3, Global.currentSimID);

                DoubleClick(screen, "..");
                Assert.Equal(new[] { "Lockheed Martin Prepar3D" }, ListedTexts(screen));
            }
        }

        [Fact]
        public void ApplyingAProfileSwitchesAreasAndRefreshesARunningSimulator()
        {
            AddSimulator(3);
            SaveProfile(3, "Europe", "Airport EGLL");
            // With refreshim on and a process named Prepar3D running, activating should refresh
            // the running simulator.
            SetOptions(o => o.refreshim = true);
            using (var simulator = FakeSimulator())
            using (var screen = Open())
            {
                // Console output is captured to see what the program wrote. The finally block puts
                // the original writer back and ends the process, so a failure leaves neither
                // behind.
                var output = new StringWriter();
                TextWriter console = Console.Out;
                Console.SetOut(output);
                try
                {
                    DoubleClick(screen, "Lockheed Martin Prepar3D");
                    Select(screen, "Europe");
                    Field<ToolStripMenuItem>(screen, "activateThisProfileToolStripMenuItem").PerformClick();
                }
                finally
                {
                    Console.SetOut(console);
                    simulator.Kill();
                    simulator.WaitForExit();
                }
                // The test expects this exact line among what the program wrote while activating
                // the profile.
                Assert.Contains("0x3110 = 65562", output.ToString());
            }
            // The areas are read after the window is closed: EGLL, which is in the profile, ends
            // active and KSFO, which is not, ends inactive.
            var areas = ActiveAreas();
            Assert.Equal("TRUE", areas["Airport EGLL"]);
            Assert.Equal("FALSE", areas["Airport KSFO"]);
        }

        [Fact]
        public void ApplyingAskToRestartPrepar3DV4AndStartsItAgain()
        {
            // This test expects the program to close whatever runs as Prepar3D, so it refuses to
            // start while a real one is running.
            NoSimulatorRuns();
            string marker = Path.Combine(Folder, "started");
            // Simulator 6 is listed as Prepar3D v4. Its application path is a script whose only
            // effect is creating the marker file, so the restart can be seen.
            AddSimulator(6, Script("touch '" + marker + "'"));
            SaveProfile(6, "Europe", "Airport EGLL");
            Process simulator = FakeSimulator();
            try
            {
                using (var screen = Open())
                {
                    DoubleClick(screen, "Lockheed Martin Prepar3D v4");
                    Select(screen, "Europe");
                    // Both questions are answered Yes, and the second window shown must start with
                    // the SimulatorRunning text. The process should then exit within five seconds,
                    // once the program has closed it.
                    var asked = Answering(() => Field<ToolStripMenuItem>(screen, "applyThisProfileToolStripMenuItem").PerformClick(), DialogResult.Yes, DialogResult.Yes);
                    Assert.Equal(2, asked.Count);
                    Assert.StartsWith(Properties.Resources.SimulatorRunning, asked[1]);
                }
                Assert.True(simulator.WaitForExit(5000));
            }
            finally
            {
                // If the program did not close it, the process is killed so it does not outlive
                // the test.
                if (!simulator.HasExited)
                    simulator.Kill();
            }
            // The script starts separately from the test, so the marker is polled for instead of
            // checked once.
            Assert.True(WaitFor(() => File.Exists(marker)));
        }

        [Fact]
        public void ApplyingLaunchesTheSimulatorWhenItIsNotRunning()
        {
            NoSimulatorRuns();
            string marker = Path.Combine(Folder, "started");
            AddSimulator(3, Script("touch '" + marker + "'"));
            SaveProfile(3, "Europe", "Airport EGLL");
            // With launchSimulator on and no simulator running, activating starts the application
            // path. The profile is still written, which leaves KSFO inactive.
            SetOptions(o => o.launchSimulator = true);
            using (var screen = Open())
            {
                DoubleClick(screen, "Lockheed Martin Prepar3D");
                Select(screen, "Europe");
                Field<ToolStripMenuItem>(screen, "activateThisProfileToolStripMenuItem").PerformClick();
            }
            Assert.True(WaitFor(() => File.Exists(marker)));
            Assert.Equal("FALSE", ActiveAreas()["Airport KSFO"]);
        }

        [Fact]
        public void DeletingAProfileRemovesItFromTheListAndTheDatabase()
        {
            AddSimulator(3);
            int id = SaveProfile(3, "Europe", "Airport EGLL");
            using (var screen = Open())
            {
                DoubleClick(screen, "Lockheed Martin Prepar3D");
                Select(screen, "Europe");
                // The single OK answers the delete confirmation; afterwards only the ".." row
                // remains.
                Answering(() => Field<ToolStripMenuItem>(screen, "deleteThisProfileToolStripMenuItem1").PerformClick(), DialogResult.OK);
                Assert.Equal(new[] { ".." }, ListedTexts(screen));
            }
            Assert.Empty(new Profiles(3));
            // Loading an id that has been deleted gives a profile with no name.
            Assert.Null(new Profile(id).name);
        }

        [Fact]
        public void ResettingASimulatorMakesAllItsScenneryActive()
        {
            AddSimulator(3);
            using (var screen = Open())
            {
                // Reset is chosen on the simulator's row in the top list, without opening it.
                // KSFO, inactive in the sample, must come back on as well.
                Select(screen, "Lockheed Martin Prepar3D");
                Field<ToolStripMenuItem>(screen, "resetMenuItem").PerformClick();
            }
            Assert.All(ActiveAreas().Values, active => Assert.Equal("TRUE", active));
        }

        [Fact]
        public void LanguageButtonsSwitchTheWindowsTexts()
        {
            using (var screen = Open())
            {
                var bar = Field<LanguageBar>(screen, "languageBar");
                var menu = Field<ToolStripMenuItem>(screen, "quitToolStripMenuItem");
                // Each button changes the texts of the open window at once; the Quit menu item is
                // used to check this.
                Field<ToolStripButton>(bar, "toolStripFrench").PerformClick();
                Assert.Equal("Quitter", menu.Text);
                Field<ToolStripButton>(bar, "toolStripEnglish").PerformClick();
                Assert.Equal("Quit", menu.Text);
            }
        }

        [Fact]
        public void HelpNamesAFileBesideTheProgramInEachLanguage()
        {
            foreach (string culture in new[] { "en-US", "fr-FR" })
            {
                // The culture is set on the test thread before the window opens; TestBase restores
                // the thread's culture afterwards.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(culture);
                using (var screen = Open())
                    Assert.True(File.Exists(HTMLHelpClass.HelpNamespace), HTMLHelpClass.HelpNamespace + " is missing");
            }
        }

        [Fact]
        public void QuitEndsTheProgram()
        {
            using (var screen = Open())
            {
                bool ended = true;
                // Both timers tick on the loop that Application.Run starts. The first clicks Quit
                // after 100 ms. The second, after five seconds, marks the quit as failed and ends
                // the loop itself, so the test cannot hang.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => { timer.Stop(); Field<ToolStripMenuItem>(screen, "quitToolStripMenuItem").PerformClick(); };
                var giveUp = new System.Windows.Forms.Timer { Interval = 5000 };
                giveUp.Tick += (s, e) => { giveUp.Stop(); ended = false; Application.ExitThread(); };
                timer.Start();
                giveUp.Start();
                // This returns only when the window's message loop ends; ended is still true only
                // if Quit ended the loop before giveUp fired.
                Application.Run(screen);
                timer.Dispose();
                giveUp.Dispose();
                Assert.True(ended, "Quit did not end the window's loop");
            }
        }

        /// <summary>
        /// The program acts on any process named as a simulator: a test that needs none fails at
        /// once when one runs, rather than closing it or waiting for an answer.
        /// </summary>
        private static void NoSimulatorRuns()
        {
            // Process names and ids are gathered only for the failure message.
            string[] running = Process.GetProcessesByName("Prepar3D").Concat(Process.GetProcessesByName("fsx")).Select(p => p.ProcessName + " " + p.Id).ToArray();
            Assert.True(running.Length == 0, "Stop the simulator before running the tests: " + string.Join(", ", running));
        }

        /// <summary>
        /// A process named Prepar3D, as the simulator's would be.
        /// </summary>
        private Process FakeSimulator()
        {
            string program = Path.Combine(Folder, "Prepar3D");
            // Copying sleep gives a process whose name is Prepar3D, and chmod makes the copy
            // runnable. With the argument 60 it exits by itself after a minute if nothing ends it
            // sooner.
            File.Copy("/bin/sleep", program);
            Process.Start("chmod", "+x '" + program + "'").WaitForExit();
            return Process.Start(program, "60");
        }

        private string Script(string command)
        {
            // The script is written with a sh shebang and made executable, so it can be started as
            // a simulator's application path.
            string path = Path.Combine(Folder, "prepar3d.sh");
            File.WriteAllText(path, "#!/bin/sh\n" + command + "\n");
            Process.Start("chmod", "+x '" + path + "'").WaitForExit();
            return path;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            // Checks the condition up to 100 times, 100 ms apart (about ten seconds), then checks
            // once more so that a condition met during the last sleep still counts.
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }
    }
}
