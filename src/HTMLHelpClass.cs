using System;
using System.IO;

namespace SceneryProfiler
{
    /// <summary>
    /// Where the program's help files are: beside the program, one per language.
    /// </summary>
    public class HTMLHelpClass
    {
        public static string HelpNamespace;

        public static string GetLocalHelpFileName(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }
    }
}
