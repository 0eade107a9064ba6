/*
 * Gives each test a fresh setting. The constructor creates a unique temporary folder holding the
 * database, the user config and data homes and a sample scenery.cfg, and it resets the shared
 * Global state. Dispose closes the FSUIPC connection, restores the thread cultures and the two
 * environment variables, and removes the folder. This state is static or process-wide, which is
 * why test parallelization is turned off for the whole assembly. Helpers store simulators,
 * profiles and options, read the Active flags back, reach private members by reflection and answer
 * modal windows from a timer while an action blocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SceneryProfiler;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SceneryProfiler.Tests
{
    /// <summary>
    /// Each test gets its own database, its own user folders (add-ons.cfg lives there) and a sample
    /// scenery.cfg, and leaves the FSUIPC connection closed.
    /// </summary>
    public abstract class TestBase : IDisposable
    {
        /// <summary>
        /// Five areas: Default Terrain is the only one marked Required, the ORBX and FTX areas sit
        /// in ORBX folders, and of the two Addon Scenery airports EGLL starts active and KSFO
        /// inactive.
        /// </summary>
        protected const string SceneryCfg = "[General]\nTitle=Scenery\n\n" +
            "[Area.001]\nTitle=Default Terrain\nLocal=Scenery\\World\nLayer=1\nActive=TRUE\nRequired=TRUE\n\n" +
            "[Area.002]\nTitle=ORBX!OpenLC Europe\nLocal=ORBX\\OLC_EU\nLayer=2\nActive=TRUE\nRequired=FALSE\n\n" +
            "[Area.003]\nTitle=FTX Central\nLocal=ORBX\\FTX_CEN\nLayer=3\nActive=TRUE\nRequired=FALSE\n\n" +
            "[Area.004]\nTitle=Airport EGLL\nLocal=Addon Scenery\\EGLL\nLayer=4\nActive=TRUE\nRequired=FALSE\n\n" +
            "[Area.005]\nTitle=Airport KSFO\nLocal=Addon Scenery\\KSFO\nLayer=5\nActive=FALSE\nRequired=FALSE\n";

        /// <summary>
        /// Unique for each test, named from a new GUID, and deleted by Dispose.
        /// </summary>
        protected readonly string Folder;
        protected readonly string SceneryPath;
        /// <summary>
        /// Captured at construction so Dispose can undo any culture a test sets on the thread.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
        /// <summary>
        /// The previous values are captured here (null when unset) and restored in Dispose.
        /// </summary>
        private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        protected TestBase()
        {
            Folder = Path.Combine(Path.GetTempPath(), "sp-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // The user config and data homes point inside Folder, so add-ons.cfg and any other
            // user file a test writes stays in the test's own folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Folder, "data"));
            // Tests that later point this path elsewhere see their database writes fail.
            Global.ApplicationDBPath = Path.Combine(Folder, "SceneryProfiler.db");
            Program.CreateDatabase();
            SceneryPath = Path.Combine(Folder, "scenery.cfg");
            File.WriteAllText(SceneryPath, SceneryCfg);
            // Any Global state left by an earlier test is replaced.
            Global.Simulators = new SimulatorList();
            Global.hasAddOnChanged = false;
        }

        public virtual void Dispose()
        {
            // Closed after every test so that no test leaves a connection open for the next.
            FSUIPC.FSUIPCConnection.Close();
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            // A folder that cannot be deleted is left behind rather than failing the test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// Stores a simulator with the sample scenery.cfg and makes it the known one.
        /// </summary>
        protected Simulator AddSimulator(int id, string appPath = null)
        {
            // fullname comes from getFlightSimName, so it is the text the main list shows for this
            // id, such as "Lockheed Martin Prepar3D" for 3.
            var simulator = new Simulator { id = id, fullname = Global.getFlightSimName(id), shortname = "sim" + id, sceneryLocation = SceneryPath, appPath = appPath };
            var list = new SimulatorList { simulator };
            list.Save();
            Global.Simulators = new SimulatorList();
            return simulator;
        }

        protected static int SaveProfile(int simID, string name, params string[] titles)
        {
            // The profile is saved first to get its profileID, which each item then carries. With
            // no titles it has no items. The returned id is 0 when the save failed.
            var profile = new Profile { SimulatorID = simID, name = name };
            profile.Save();
            var items = new ProfileItems();
            items.AddRange(titles.Select(t => new ProfileItem { profileID = profile.profileID, title = t }));
            items.Save(new ToolStripProgressBar());
            return profile.profileID;
        }

        protected static void SetOptions(Action<Options> change)
        {
            // Options are loaded, changed and saved, so settings the change leaves alone keep
            // their stored values.
            var options = new Options();
            change(options);
            options.Save();
        }

        /// <summary>
        /// The Active value of each area of scenery.cfg, by title.
        /// </summary>
        protected Dictionary<string, string> ActiveAreas()
        {
            var parsed = new IniParser.FileIniDataParser().ReadFile(SceneryPath);
            // The General section is skipped; two areas with the same title would make
            // ToDictionary throw.
            return parsed.Sections.Where(s => s.SectionName != "General").ToDictionary(s => s.Keys["Title"], s => s.Keys["Active"]);
        }

        protected static T Field<T>(object owner, string name)
        {
            // A name that matches no field ends in a NullReferenceException here, and the cast
            // throws when the field has another type.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected static object Call(object owner, string name, params object[] args)
        {
            // Invoke runs the method at once on the test thread; any exception it throws comes
            // back wrapped in a TargetInvocationException.
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        protected static List<string> Answering(Action action, params DialogResult[] answers)
        {
            return Answering(action, null, answers);
        }

        /// <summary>
        /// Answers every modal window that opens while action runs (message boxes and dialogs)
        /// with the next of the given answers, after fill has filled it in, and returns the
        /// windows' texts.
        /// </summary>
        protected static List<string> Answering(Action action, Action<Form> fill, params DialogResult[] answers)
        {
            var seen = new List<string>();
            var queue = new Queue<DialogResult>(answers);
            // A WinForms timer ticks on the thread's message loop, and a modal window runs its own
            // loop, so the timer can answer the window that action is blocked on. That is why it
            // starts before action runs.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied first so the loop does not depend on the collection while
                // forms close.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Non-modal forms are skipped, and once the answers run out, any later window
                    // is left unanswered.
                    if (form.Modal && queue.Count > 0)
                    {
                        // The recorded text is the window title, a colon, then each control's text
                        // joined by spaces; tests match its start against resource strings.
                        seen.Add(form.Text + ": " + string.Join(" ", form.Controls.Cast<Control>().Select(c => c.Text)));
                        fill?.Invoke(form);
                        // Setting DialogResult on a modal form closes it, and ShowDialog returns
                        // that value.
                        form.DialogResult = queue.Dequeue();
                    }
                }
            };
            timer.Start();
            // Disposing in finally stops the timer even when action throws.
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }
    }
}
