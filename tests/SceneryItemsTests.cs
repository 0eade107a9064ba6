/*
 * Checks how SceneryItems writes a profile into scenery.cfg and add-ons.cfg. It covers which areas
 * the options keep on regardless, which follow the profile, how add-on packages are matched and
 * switched, and what happens with a missing file or an unreadable area. Apply builds a profile's
 * items in memory and applies them with a progress bar that no window shows.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SceneryProfiler.Tests
{
    public class SceneryItemsTests : TestBase
    {
        private bool Apply(int simID, params string[] titles)
        {
            // The items are built here and never saved; they all carry profileID 1.
            var items = new ProfileItems();
            items.AddRange(titles.Select(t => new ProfileItem { profileID = 1, title = t }));
            return new SceneryItems(simID).setSceneryCfgContent(new ToolStripProgressBar(), items, simID);
        }

        [Fact]
        public void BaseOrbxAndFtxAreasStayOnAndAreasOutsideTheProfileGoOff()
        {
            AddSimulator(3);
            Apply(3, "Airport KSFO");
            // With default options, the base area, the ORBX area and FTX Central stay on although
            // only KSFO is in the profile. EGLL, which is outside the profile, goes off, and KSFO,
            // off in the sample, comes on.
            Assert.Equal(new Dictionary<string, string>
            {
                ["Default Terrain"] = "TRUE", ["ORBX!OpenLC Europe"] = "TRUE", ["FTX Central"] = "TRUE",
                ["Airport EGLL"] = "FALSE", ["Airport KSFO"] = "TRUE"
            }, ActiveAreas());
        }

        [Fact]
        public void ExpertModeWithoutKeptAreasLetsTheProfileDecideEveryArea()
        {
            AddSimulator(3);
            // With expert mode on and no areas kept, only the profile's own area stays on.
            SetOptions(o => { o.expertMode = true; o.keepBaseActive = false; o.keepOrbXAlive = false; o.keepFTXAlive = false; });
            Apply(3, "FTX Central");
            Assert.Equal(new Dictionary<string, string>
            {
                ["Default Terrain"] = "FALSE", ["ORBX!OpenLC Europe"] = "FALSE", ["FTX Central"] = "TRUE",
                ["Airport EGLL"] = "FALSE", ["Airport KSFO"] = "FALSE"
            }, ActiveAreas());
        }

        [Fact]
        public void AddOnsAreMatchedByTheirAddOnNameAndOnlySceneryAddOnsGoOff()
        {
            AddSimulator(6);
            // For simulator 6, add-ons.cfg is placed in the test's config home, under Lockheed
            // Martin and then Prepar3D V4.
            string addOnsCfg = Path.Combine(Folder, "config", "Lockheed Martin", "Prepar3D V4", "add-ons.cfg");
            Directory.CreateDirectory(Path.GetDirectoryName(addOnsCfg));
            // Three packages: a scenery one with no description, which the profile chooses;
            // another scenery one that is active now; and an active gauges one.
            File.WriteAllText(addOnsCfg,
                "[Package.0]\nPATH=" + AddOn("wanted", "Wanted Pack", "Scenery", described: false) + "\nTITLE=wanted\nACTIVE=false\nREQUIRED=false\n\n" +
                "[Package.1]\nPATH=" + AddOn("other", "Other Pack", "Scenery") + "\nTITLE=other\nACTIVE=true\nREQUIRED=false\n\n" +
                "[Package.2]\nPATH=" + AddOn("gauges", "Gauge Pack", "Gauges") + "\nTITLE=gauges\nACTIVE=true\nREQUIRED=false\n");

            var listed = new SceneryItems();
            listed.getSceneryCfgContent(SceneryPath, 6);
            // The chosen package is listed under its AddOn.Name even though its add-on.xml has no
            // description.
            Assert.Contains(listed, i => i.isAddOn && i.Title == "Wanted Pack");
            Assert.True(Apply(6, "Wanted Pack"));

            var packages = new IniParser.FileIniDataParser().ReadFile(addOnsCfg).Sections;
            // The chosen package comes on, the other scenery package goes off and the gauges
            // package keeps its value; the change is also flagged in Global.
            Assert.Equal(new[] { "true", "false", "true" }, packages.Select(p => p.Keys["ACTIVE"]));
            Assert.True(Global.hasAddOnChanged);
        }

        [Fact]
        public void AMissingSceneryCfgChangesNothingAndHidesTheProgressBar()
        {
            AddSimulator(3);
            File.Delete(SceneryPath);
            var progress = new ToolStripProgressBar();
            // With scenery.cfg missing, the call must return false and leave the progress bar
            // hidden.
            Assert.False(new SceneryItems(3).setSceneryCfgContent(progress, new ProfileItems(), 3));
            Assert.False(progress.Visible);
        }

        [Fact]
        public void AnAreaThatCannotBeReadIsLeftOutOfTheList()
        {
            // Only the ORBX area has Layer=2, so only its layer becomes unreadable.
            File.WriteAllText(SceneryPath, SceneryCfg.Replace("Layer=2", "Layer=two"));
            var items = new SceneryItems();
            Assert.True(items.getSceneryCfgContent(SceneryPath, 3));
            Assert.DoesNotContain(items, i => i.Title == "ORBX!OpenLC Europe");
            // The other four of the five sample areas are still listed, and reading still reports
            // success.
            Assert.Equal(4, items.Count);
        }

        /// <summary>
        /// Writes an add-on.xml with the given name, an optional description with the same text and
        /// one component of the given category. Returns the folder, which becomes the package's
        /// PATH entry.
        /// </summary>
        private string AddOn(string folder, string name, string category, bool described = true)
        {
            string path = Path.Combine(Folder, folder);
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, "add-on.xml"),
                "<SimBase.Document Type=\"AddOnXml\" version=\"4,0\"><AddOn.Name>" + name + "</AddOn.Name>" +
                (described ? "<AddOn.Description>" + name + "</AddOn.Description>" : "") + "<AddOn.Component><Category>" + category + "</Category><Path>Scenery</Path></AddOn.Component></SimBase.Document>");
            return path;
        }
    }
}
