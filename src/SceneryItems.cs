/*
 * Loads and rewrites the scenery setup of a Prepar3D simulator: its scenery.cfg file and the
 * add-ons.cfg files under the Lockheed Martin folders of the roaming, local and common application
 * data. The class is itself the list of SceneryItem entries. The simID constructor fills it
 * through getSceneryCfgContent, which reads the scenery.cfg sections first and then adds one item
 * per add-on with a Scenery component. setSceneryCfgContent then switches entries on or off to
 * match a profile, and setDefaultSceneryCfgContent switches the listed entries back on; both set
 * the shared Global.hasAddOnChanged flag when an add-ons.cfg entry changes. Add-on files are
 * looked up only for simulator ids 5, 6 and 7.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using IniParser;
using IniParser.Model;
using SceneryProfiler.Properties;
using Serilog;

namespace SceneryProfiler
{
    public class SceneryItems : List<SceneryItem>
    {
        /// <summary>
        /// Display name of the flight simulator; only the simID constructor sets it, so it stays
        /// null after the other two constructors.
        /// </summary>
        public string simulator;
        /// <summary>
        /// Entry from Global.Simulators for this list, or null when no simulator matched.
        /// setSceneryCfgContent reads its sceneryLocation, so a null here makes that method log an
        /// error and return false.
        /// </summary>
        public Simulator currentSim;
        public SceneryItems()
        {
            // Leaves the list empty with no simulator; nothing is read from disk.
            currentSim = null;
        }
        public SceneryItems(string theSimulator)
        {
            // First throws when no simulator has this short name, and the catch turns that into a
            // null currentSim instead of failing construction; the list stays empty.
            try
            {
                currentSim = Global.Simulators.First(s => s.shortname == theSimulator);
            }
            catch (Exception)
            {

                currentSim = null;
            }

        }
        public SceneryItems(int simID)
        {
            try
            {
                // The load below runs even when no simulator matched, because the scenery path and
                // the name come from Global by simID alone.
                currentSim = Global.Simulators.First(s => s.id == simID);
            }
            catch (Exception)
            {

                currentSim = null;
            }
            var path = Global.getSceneryPath(simID);
            // The boolean result is discarded; a failed load shows only in the log and as a
            // shorter or empty list.
            getSceneryCfgContent(path, simID);
            simulator = Global.getFlightSimName(simID);
        }

        /// <summary>
        /// Re-activates the entries of this list: each non-add-on item's section in the scenery.cfg
        /// at pathToFile, and, for add-on items, add-ons.cfg sections whose add-on.xml declares a
        /// Scenery component. Returns true once scenery.cfg has been written; any error reaching
        /// the outer catch is logged and gives false.
        /// </summary>
        public bool setDefaultSceneryCfgContent(string pathToFile, int simID)
        {
            bool activationDone = false;
            try
            {
                var parser = new FileIniDataParser();
                var addOnParser = new FileIniDataParser();

                List<string> addOnConfigs = new List<string>();
                // Each simulator has three possible add-ons.cfg locations: roaming, local and
                // common application data. Any other id leaves the list empty, so add-on items are
                // then left as they are.
                switch (simID)
                {

                    case 5:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;
                    case 6:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;
                    case 7:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;

                }

                // scenery.cfg is read before the item loop and written once after it, so all
                // non-add-on changes go out in a single write.
                var parsedData = parser.ReadFile(pathToFile);

                foreach (var item in this)
                {
                    if (!item.isAddOn)
                    {
                        SectionData section = null;
                        try
                        {
                            // Sections are matched on exact Title text; when none matches, First
                            // throws, the empty catch leaves section null and the item is skipped.
                            section = parsedData.Sections.First(s => s.Keys["Title"] == item.Title);
                        }
                        catch (Exception) { }
                        if (section != null)
                        {
                            section.Keys["Active"] = "TRUE";
                        }

                    }
                    else
                    {
                        // This pass does not depend on which add-on item triggered it, so it runs
                        // once per add-on item, each time reading and rewriting every existing
                        // add-ons.cfg; sections whose add-on has any Scenery component are turned
                        // on whether or not that add-on is in this list.
                        foreach (var confPath in addOnConfigs)
                        {
                            if (File.Exists(confPath))
                            {
                                var addonParsedData = addOnParser.ReadFile(confPath);

                                foreach (var section in addonParsedData.Sections)
                                {
                                    try
                                    {

                                        // Get Addon XML file and check category = Scenery
                                        var addOnXmlFile = $"{section.Keys["PATH"]}\\add-on.xml";
                                        // The add-on.xml is looked for in the folder named by the
                                        // section's PATH value; a section without that file is
                                        // left untouched.
                                        if (File.Exists(addOnXmlFile))
                                        {
                                            var addonXml = new XmlDocument();
                                            addonXml.Load(addOnXmlFile);

                                            var addOnNodes = addonXml.SelectNodes("//AddOn.Component");
                                            foreach (XmlNode addOnNode in addOnNodes)
                                            {
                                                var addOnNodeCategory = addOnNode.SelectSingleNode("Category");
                                                // Only components whose Category text is exactly
                                                // Scenery count; a component of another kind does
                                                // not activate the section.
                                                if (addOnNodeCategory != null && addOnNodeCategory.InnerText == "Scenery")
                                                {
                                                    try
                                                    {

                                                        // Writing only when the value differs keeps
                                                        // Global.hasAddOnChanged unset for add-ons that were
                                                        // already on.
                                                        if (section.Keys["ACTIVE"] != "true")
                                                        {
                                                            section.Keys["ACTIVE"] = "true";
                                                            Global.hasAddOnChanged = true;
                                                        }
                                                    }
                                                    catch (Exception ex)
                                                    {

                                                        Log.Error(ex.ToString());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure while reading the add-on.xml still activates
                                        // the section before logging, so an add-on whose XML
                                        // cannot be read ends up on.
                                        section.Keys["ACTIVE"] = "true";
                                        Log.Error(ex.ToString());
                                    }


                                }

                                // The file is written back even when no section in it changed.
                                addOnParser.WriteFile(confPath, addonParsedData);
                            }
                        }
                    }
                }

                // A failure in this final write skips setting activationDone, so the method
                // returns false.
                parser.WriteFile(pathToFile, parsedData);

                activationDone = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }

            return activationDone;

        }

        /// <summary>
        /// Applies a profile: scenery.cfg sections are turned on or off by whether their Title
        /// appears in items, subject to the keep-active options, then add-ons.cfg sections are
        /// turned on or off by whether their add-on.xml AddOn.Name appears in items. The bar
        /// advances one step per scenery.cfg section and is hidden again on every exit.
        /// </summary>
        public bool setSceneryCfgContent(ToolStripProgressBar progress, ProfileItems items, int simID)
        {
            bool activationDone = false;
            try
            {
                var parser = new FileIniDataParser();
                var addOnParser = new FileIniDataParser();
                // Options supplies expertMode, keepBaseActive, keepOrbXAlive and keepFTXAlive,
                // which decide the sections that stay on regardless of the profile.
                var options = new Options();
                // With no simulator matched, currentSim is null here; the generic catch logs the
                // error and the method returns false without writing anything.
                var parsedData = parser.ReadFile(currentSim.sceneryLocation);

                int max = parsedData.Sections.Count;
                progress.Value = 0;
                progress.Visible = true;
                progress.Maximum = max;
                foreach (var section in parsedData.Sections)
                {
                    progress.Increment(1);
                    // Percent is computed in floating point, then truncated: with 40 sections,
                    // after the 10th step Value is 10 and 10 / 40 * 100 gives 25, drawn as 25%.
                    int percent = (int)((double)progress.Value / progress.Maximum * 100);
                    // The text is drawn straight onto the bar's surface, so the control does not
                    // keep it and a repaint of the bar can erase it.
                    using (Graphics graphics = progress.ProgressBar.CreateGraphics())
                    using (Font font = new Font("Arial", 8.25f, FontStyle.Regular))
                    {
                        graphics.DrawString(percent.ToString() + "%", font, Brushes.Black, new PointF(progress.Width / 2 - 10, progress.Height / 2 - 7));
                    }
                    // The General section counts toward progress but holds no scenery entry, so it
                    // is left as it is.
                    if (section.SectionName.ToUpper() == "GENERAL")
                    {
                        continue;
                    }
                    // Sections whose Local path starts with scenery, in any case, stay on unless
                    // expert mode is on and keepBaseActive is off; in that one case they fall
                    // through to the checks below.
                    if (section.Keys["Local"].StartsWith("scenery", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (!options.expertMode || options.keepBaseActive)
                        {
                            section.Keys["Active"] = "TRUE";
                            continue;
                        }

                    }
                    // Titles starting with ORBX, and below those starting with FTX, stay on when
                    // their option is set; otherwise they too are decided by the profile.
                    if (section.Keys["Title"].StartsWith("ORBX", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (options.keepOrbXAlive)
                        {
                            section.Keys["Active"] = "TRUE";
                            continue;
                        }

                    }

                    if (section.Keys["Title"].StartsWith("FTX", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (options.keepFTXAlive)
                        {
                            section.Keys["Active"] = "TRUE";
                            continue;
                        }

                    }

                    try
                    {
                        // First throws InvalidOperationException when no profile item has this
                        // exact title, and that catch turns the section off; a match turns it on.
                        ProfileItem thisItem = items.First(i => i.title == section.Keys["Title"]);
                        if (thisItem == null)
                        {
                            section.Keys["Active"] = "FALSE";
                        }
                        else
                        {
                            section.Keys["Active"] = "TRUE";
                        }
                    }
                    catch (InvalidOperationException)
                    {

                        section.Keys["Active"] = "FALSE";
                    }
                    catch (Exception ex)
                    {

                        // Any other failure leaves this section's Active value unchanged and moves
                        // on to the next section.
                        Log.Error(ex.ToString());
                    }
                }

                // scenery.cfg is written before any add-on file is handled, so a later failure
                // still leaves these changes saved.
                parser.WriteFile(currentSim.sceneryLocation, parsedData);
                var addOnConfigs = new List<string>();
                // Component entries are removed from this XML when an add-on is switched off. Ids
                // 5, 6 and 7 are Prepar3D V3, V4 and V5, whose add-ons.cfg files are listed below.
                var sceneryXmlPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V" + (simID - 2) + Path.DirectorySeparatorChar + "scenery_add-ons.xml";
                switch (simID)
                {

                    case 5:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;
                    case 6:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;
                    case 7:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;

                }

                // When scenery_add-ons.xml cannot be loaded, sceneryXml becomes null: add-ons are
                // still turned off in add-ons.cfg, but no components are removed from the XML.
                var sceneryXml = new XmlDocument();
                try
                {
                    sceneryXml.Load(sceneryXmlPath);
                }
                catch (Exception)
                {

                    sceneryXml = null;
                }


                // Each of the three add-ons.cfg locations is handled on its own; a file that does
                // not exist is skipped.
                foreach (var confPath in addOnConfigs)
                {
                    if (File.Exists(confPath))
                    {
                        parsedData = addOnParser.ReadFile(confPath);
                        foreach (var section in parsedData.Sections)
                        {
                            string theAddOnName;
                            string addOnXmlPath = string.Empty;
                            string theAddOnDescription = string.Empty;
                            string theAddOnTitle = string.Empty;
                            bool isActive = false;
                            bool isRequired = false;
                            // Key names are compared in lower case, so PATH, Path and path all
                            // give the add-on.xml location; a section without a path key keeps an
                            // empty path, fails File.Exists below and is skipped.
                            foreach (var key in section.Keys)
                            {
                                switch (key.KeyName.ToLower())
                                {
                                    case "path":
                                        addOnXmlPath = $"{key.Value}\\add-on.xml";
                                        break;
                                    case "active":
                                        // Active and Required count as on only for the text true
                                        // in any case; any other value, or a missing key, means
                                        // off.
                                        isActive = (key.Value.ToLower() == "true");
                                        break;
                                    case "required":
                                        isRequired = (key.Value.ToLower() == "true");
                                        break;
                                    case "title":
                                        theAddOnTitle = key.Value;
                                        break;
                                }

                            }

                            if (File.Exists(addOnXmlPath))
                            {

                                var addOnXml = new XmlDocument();
                                addOnXml.Load(addOnXmlPath);
                                theAddOnName = string.Empty;
                                // The add-on is matched to the profile by its AddOn.Name text, not
                                // by the add-ons.cfg title; without that node the name stays
                                // empty.
                                var addonNode = addOnXml.SelectSingleNode("//AddOn.Name");
                                if (addonNode != null)
                                {
                                    theAddOnName = addonNode.InnerText;
                                }
                                try
                                {
                                    // When the add-on is in the profile, an inactive one is
                                    // switched on. When it is not, First throws and the catch
                                    // below handles the switch-off.
                                    ProfileItem thisItem = items.First(i => i.title == theAddOnName);
                                    if (!isActive)
                                    {
                                        // The active key is found by case-insensitive name; this
                                        // runs only when isActive was false.
                                        section.Keys.First(p => p.KeyName.ToLower() == "active").Value = "true";

                                        // activate

                                        Global.hasAddOnChanged = true;
                                    }
                                }
                                catch (InvalidOperationException)
                                {
                                    // Only add-ons that are on now and absent from the profile are
                                    // switched off, and only if add-on.xml lists at least one
                                    // Scenery component path; Global.hasAddOnChanged is set
                                    // whether or not any such path was found.
                                    if (isActive)
                                    {
                                        var sceneryPaths = addOnXml.SelectNodes("//AddOn.Component[Category='Scenery']/Path");
                                        if (sceneryPaths.Count > 0)
                                        {
                                            section.Keys.First(p => p.KeyName.ToLower() == "active").Value = "false";
                                            // deactivate
                                            if (sceneryXml != null)
                                            {
                                                foreach (XmlNode node in sceneryPaths)
                                                {
                                                    try
                                                    {
                                                        // Each scenery component path of the add-on is
                                                        // removed from scenery_add-ons.xml, so the XML's
                                                        // scenery list no longer holds it. Paths are
                                                        // compared as text, so an apostrophe or an
                                                        // ampersand in one still matches.
                                                        var nodes = sceneryXml.SelectNodes("//AddOn.SceneryComponent").Cast<XmlNode>().Where(c => c.SelectNodes("Path").Cast<XmlNode>().Any(p => p.InnerText == node.InnerText)).ToList();
                                                        foreach (XmlNode n in nodes)
                                                        {
                                                            n.ParentNode.RemoveChild(n);
                                                        }

                                                    }
                                                    catch (Exception ex)
                                                    {

                                                        Log.Error(ex.ToString());
                                                    }


                                                }
                                            }
                                        }

                                        Global.hasAddOnChanged = true;
                                    }
                                }


                                // add-ons.cfg is written back after each section that has an
                                // add-on.xml, so earlier changes in the file are already saved if
                                // a later section fails.
                                addOnParser.WriteFile(confPath, parsedData);
                            }
                        }

                        // Global.hasAddOnChanged is a shared flag that this method never clears,
                        // so a change from an earlier call or an earlier add-ons.cfg also triggers
                        // the save.
                        if (Global.hasAddOnChanged)
                        {
                            if (sceneryXml != null)
                            {
                                sceneryXml.Save(sceneryXmlPath);
                            }
                        }
                        // activationDone is set only after an existing add-ons.cfg has been
                        // handled; when none of the listed files exists, or simID is not 5, 6 or
                        // 7, the method returns false even though scenery.cfg was already written.
                        activationDone = true;
                    }
                }


            }
            catch (UnauthorizedAccessException ex)
            {
                // Resources.NotAutorized is formatted with the scenery.cfg location and the
                // exception message, even when access was denied to an add-ons.cfg or to the XML.
                MessageBox.Show(string.Format(Resources.NotAutorized, currentSim.sceneryLocation, ex.Message));
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }
            finally
            {
                progress.Visible = false;
            }


            return activationDone;

        }



        /// <summary>
        /// Fills this list: first one SceneryItem per scenery.cfg section, then one per add-on
        /// whose add-on.xml has a Scenery component, taken from the add-ons.cfg files for simID.
        /// Returns true only when both passes finish; items added before a failure stay in the
        /// list.
        /// </summary>
        public bool getSceneryCfgContent(string pathToFile, int simID)
        {
            bool done = false;
            try
            {
                var parser = new FileIniDataParser();
                // Wrapping the parsed data in IniDataCaseInsensitive lets Title, Local, Layer,
                // Active and Required match their keys in any case.
                var parsedData = new IniDataCaseInsensitive(parser.ReadFile(pathToFile));
                foreach (var section in parsedData.Sections)
                {
                    if (section.SectionName.ToUpper() == "GENERAL")
                    {
                        continue;
                    }

                    try
                    {
                        // A Layer that is not a number, or any other error while building the
                        // item, logs the error and skips only this section.
                        var newScenery = new SceneryItem
                        {
                            Title = section.Keys["Title"],
                            addonTitle = section.Keys["Title"],
                            LocalScenery = section.Keys["Local"],
                            Layer = Convert.ToInt32(section.Keys["Layer"]),
                            Active = section.Keys["Active"].ToUpper() == "TRUE",
                            Required = section.Keys["Required"].ToUpper() == "TRUE",
                            isAddOn = false

                        };
                        Add(newScenery);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex.ToString());
                    }
                }

                // Get AddOn
                int lastposition = this.Max(i => i.Layer) + 1;

                // lastposition, the highest Layer read above plus one, is given to every add-on
                // item, so each add-on has a Layer above every scenery.cfg entry; for layers 1 to
                // 120 it is 121. With no scenery.cfg entries, Max throws and the load ends in the
                // outer catch with no add-ons.
                var addOnConfigs = new List<string>();

                switch (simID)
                {

                    case 5:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V3" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;
                    case 6:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V4" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;
                    case 7:

                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");
                        addOnConfigs.Add(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar + "Lockheed Martin" + Path.DirectorySeparatorChar + "Prepar3D V5" + Path.DirectorySeparatorChar + "add-ons.cfg");

                        break;

                }

                foreach (var confPath in addOnConfigs)
                {
                    if (!File.Exists(confPath))
                    {
                        continue;
                    }
                    parser = new FileIniDataParser();
                    // Each existing add-ons.cfg is parsed with a new parser and the same
                    // case-insensitive wrapper used for scenery.cfg.
                    parsedData = new IniDataCaseInsensitive(parser.ReadFile(confPath));
                    foreach (var section in parsedData.Sections)
                    {
                        string theAddOnPath = string.Empty;
                        bool isActive = false;
                        bool isRequired = false;
                        string theAddOnTitle = string.Empty;
                        foreach (var key in section.Keys)
                        {
                            switch (key.KeyName.ToLower())
                            {
                                case "path":
                                    theAddOnPath = $"{key.Value}\\add-on.xml";
                                    break;
                                case "active":
                                    isActive = (key.Value.ToLower() == "true");
                                    break;
                                case "required":
                                    isRequired = (key.Value.ToLower() == "true");
                                    break;
                                case "title":
                                    theAddOnTitle = key.Value;
                                    break;
                            }

                        }

                        // The add-on.xml path is built from the section's path key; a section
                        // without one, or whose file is missing, adds nothing.
                        if (File.Exists(theAddOnPath))
                        {

                            var addOnXml = new XmlDocument();
                            addOnXml.Load(theAddOnPath);
                            // Only components whose Category child is Scenery are selected; an
                            // add-on with none of them adds nothing.
                            XmlNodeList itemsNode = addOnXml.SelectNodes("//AddOn.Component[Category='Scenery']");

                            if (itemsNode != null && itemsNode.Count > 0)
                            {
                                foreach (XmlNode node in itemsNode)
                                {
                                    // Both XPaths start with //, so from any component they search
                                    // the whole document and return the add-on's first AddOn.Name
                                    // and AddOn.Description, giving every component of one add-on
                                    // the same Title.
                                    var theAddOnName = node.SelectSingleNode("//AddOn.Name");
                                    var theAddOnDescription = node.SelectSingleNode("//AddOn.Description");
                                    var newScenery = new SceneryItem();


                                    newScenery.Title = theAddOnName.InnerText;
                                    // AddOn.Description is optional in add-on.xml.
                                    newScenery.addonTitle = theAddOnDescription?.InnerText ?? string.Empty;

                                    // For add-on items, LocalScenery holds the full add-on.xml
                                    // path, whereas scenery.cfg items hold their Local value.
                                    newScenery.LocalScenery = theAddOnPath;
                                    newScenery.Layer = lastposition;
                                    newScenery.Active = isActive;
                                    newScenery.Required = isRequired;
                                    newScenery.isAddOn = true;

                                    // Titles are unique across the whole list: because of the
                                    // shared name above, only the first component of an add-on is
                                    // added, and an add-on whose name equals a scenery.cfg Title
                                    // is not added.
                                    if (Find(item => item.Title == newScenery.Title) == null)
                                    {
                                        Add(newScenery);
                                    }

                                }
                            }
                        }

                    }
                }

                // done is reached only when no exception escaped either pass.
                done = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex.ToString());
            }

            return done;
        }



    }
}
