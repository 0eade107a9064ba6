// Stand-in for the Prepar3D flight simulator, which can't be had here. Build it with
//   mcs -r:System.Windows.Forms -r:System.Drawing -out:stubs/Prepar3D/prepar3d.exe stubs/Prepar3D/Prepar3D.cs
// When started, it registers its own folder as the AppPath of Prepar3D v3 and v4 under
// HKEY_CURRENT_USER, as an installed simulator would, and lays out, unless they exist, a sample
// scenery.cfg where Scenery Profiler looks for it, and an add-ons.cfg naming a sample add-on folder
// whose add-on.xml has a Scenery component. Then it shows a window and runs until closed.
// Under Mono a program is named after the runtime (mono-sgen), so it first starts itself again under
// a copy of the runtime named Prepar3D, the name that the simulator's own process has.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

class Prepar3D
{
    const string SceneryCfg = @"[General]
Title=Prepar3D Scenery
Description=Prepar3D Scenery Data
Clean_on_Exit=TRUE

[Area.001]
Title=Default Terrain
Local=Scenery\World
Layer=1
Active=TRUE
Required=TRUE

[Area.002]
Title=Default Scenery
Local=Scenery\BASE
Layer=2
Active=TRUE
Required=TRUE

[Area.003]
Title=ORBX!OpenLC Europe
Local=ORBX\FTX_OLC\OLC_EU
Layer=3
Active=TRUE
Required=FALSE

[Area.004]
Title=FTX Central Australia
Local=ORBX\FTX_AU\FTX_AU_CEN
Layer=4
Active=TRUE
Required=FALSE

[Area.005]
Title=Addon Airport EGLL
Local=Addon Scenery\EGLL
Layer=5
Active=TRUE
Required=FALSE

[Area.006]
Title=Addon Airport KSFO
Local=Addon Scenery\KSFO
Layer=6
Active=TRUE
Required=FALSE
";

    const string AddOnXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<SimBase.Document Type=""AddOnXml"" version=""4,0"" id=""add-on"">
  <AddOn.Name>Sample Airport Pack</AddOn.Name>
  <AddOn.Description>Sample scenery add-on</AddOn.Description>
  <AddOn.Component>
    <Category>Scenery</Category>
    <Path>Scenery</Path>
    <Name>Sample Airport Pack</Name>
  </AddOn.Component>
</SimBase.Document>
";

    [STAThread]
    static void Main()
    {
        if (Environment.GetEnvironmentVariable("PREPAR3D_STANDIN") == null)
        {
            string runtime = Path.Combine(Path.GetTempPath(), "Prepar3D");
            if (!File.Exists(runtime))
                File.Copy("/proc/self/exe", runtime);
            var start = new ProcessStartInfo(runtime, "\"" + typeof(Prepar3D).Assembly.Location + "\"") { UseShellExecute = false };
            start.EnvironmentVariables["PREPAR3D_STANDIN"] = "1";
            // Waiting keeps the display that xvfb-run gave this process while the simulator runs.
            Process.Start(start).WaitForExit();
            return;
        }
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        string addOnFolder = Path.Combine(folder, "Sample Airport Pack");
        WriteUnlessExists(Path.Combine(addOnFolder, "add-on.xml"), AddOnXml);
        foreach (string version in new[] { "v3", "v4" })
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Lockheed Martin\Prepar3d " + version))
                key.SetValue("AppPath", folder);
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            WriteUnlessExists(Path.Combine(common, "Lockheed Martin", "Prepar3D " + version, "scenery.cfg"), SceneryCfg);
            string roaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            WriteUnlessExists(Path.Combine(roaming, "Lockheed Martin", "Prepar3D " + version.ToUpper(), "add-ons.cfg"),
                "[Package.0]\nPATH=" + addOnFolder + "\nTITLE=Sample Airport Pack\nACTIVE=true\nREQUIRED=false\n");
        }
        Application.Run(new Form { Text = "Prepar3D (stand-in)", StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(700, 500) });
    }

    static void WriteUnlessExists(string path, string content)
    {
        if (File.Exists(path))
            return;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, content);
    }
}
