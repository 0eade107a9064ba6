/*
 * Represents one section of a scenery configuration file. AddLine receives the section's lines,
 * keeps them, and parses Title, Local, Active, Required and Layer from key=value lines, rejecting
 * the next section header. Elements sort by layer and then by their parent source.
 * WriteToSceneryCfg writes an element back either as a General section copied verbatim or as a
 * renumbered Area section. ToComponent turns an element into an AddonComponent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace SceneryProfiler
{
    public class SceneryElement : IComparable<SceneryElement>
    {
        public PARENT parent;
        public string Package;
        public string Title;
        public string Local;
        public bool Active;
        public bool Required;
        public int Layer;
        /// <summary>
        /// Every accepted line as read, including comments; only the General section is written
        /// back from it.
        /// </summary>
        List<string> body = new List<string>();

        // link to associated AddonPackage, or to other AddonComponent
        public AddonPackage packageRef;
        public AddonComponent componentRef;

        [DebuggerStepThrough()]
        public SceneryElement(PARENT parent, string package)
        {
            this.parent = parent;
            this.Package = package;
            // Layer stays -1 until a Layer line is parsed, so such elements sort before any
            // element with a non-negative layer.
            Layer = -1;
        }

        public bool AddLine(string line)
        {
            // A line starting with "[" begins the next section, so returning false tells the
            // caller this element is complete; a null line also returns false.
            if (line == null || (!line.Trim().StartsWith("//") && line.StartsWith("[")))
            {
                return false;
            }

            body.Add(line); // this line is the body of the element

            // Keys match case-insensitively at the line's start, so "title=" and "TITLE=" both set
            // Title. The value is the text between the first and second "=", trimmed.
            if (line.ToLower().StartsWith("Title".ToLower()))
            {
                Title = line.Split('=')[1].Trim();
            }

            if (line.ToLower().StartsWith("Local".ToLower()))
            {
                Local = line.Split('=')[1].Trim();
            }

            if (line.ToLower().StartsWith("Active".ToLower()))
            {
                string label = line.Split('=')[1].Trim();
                // Any value starting with "true" in any case counts as true; anything else,
                // including an empty value, is false.
                if (label == null || !label.ToLower().StartsWith("true"))
                {
                    Active = false;
                }
                else
                {
                    Active = true;
                }
            }

            if (line.ToLower().StartsWith("Required".ToLower()))
            {
                string label = line.Split('=')[1].Trim();
                if (label == null || !label.ToLower().StartsWith("true"))
                {
                    Required = false;
                }
                else
                {
                    Required = true;
                }
            }

            if (line.ToLower().StartsWith("Layer".ToLower()))
            {
                // Int32.Parse throws on a non-numeric value, and AddLine passes that exception to
                // its caller.
                Layer = Int32.Parse(line.Split('=')[1].Trim());
            }

            return true;
        }

        /// <summary>
        /// Pads a value to three digits for Area section names: 7 becomes "007", 42 becomes "042",
        /// and 123 stays "123".
        /// </summary>
        public string make3Digits(int val)
        {
            string cs = val.ToString();
            if (val < 10)
                cs = "00" + cs;
            else if (val < 100)
                cs = "0" + cs;
            return cs;
        }

        /// <summary>
        /// Orders by Layer first. For equal layers, two ADDONXML elements compare by their package
        /// index, and all other cases order by the PARENT enum in reverse, so two elements with the
        /// same non-ADDONXML parent compare equal.
        /// </summary>
        int IComparable<SceneryElement>.CompareTo(SceneryElement other)
        {
            if (this.Layer != other.Layer)
                return this.Layer.CompareTo(other.Layer);

            if (this.parent == other.parent)
            {
                if (this.parent == PARENT.ADDONXML)
                    return this.packageRef.index.CompareTo(other.packageRef.index);
                else
                    return (-1) * this.parent.CompareTo(other.parent);
            }
            else
                return (-1) * this.parent.CompareTo(other.parent);
        }

        public AddonComponent ToComponent()
        {
            AddonComponent rc = new AddonComponent();
            rc.Category = "Scenery";
            rc.Name = this.Title;
            rc.Path = this.Local;
            // Layer becomes a string, so an element with no parsed layer yields "-1".
            rc.Layer = this.Layer + "";
            return rc;
        }

        public override string ToString()
        {
            return this.Title;
        }

        public void WriteToSceneryCfg(StreamWriter writer, int index)
        {
            // Any package name containing "general" in any case is written as [General] with its
            // original lines, and the method returns before the blank line that follows Area
            // sections.
            if (Package.ToLower().Contains("general"))
            {
                writer.WriteLine("[General]");
                foreach (string line in body)
                    writer.WriteLine(line);
                return;
            }
            else
            {
                // Area sections are renumbered: index supplies both the section number and Layer,
                // and the parsed Layer is not written. For example, index 5 gives [Area.005] and
                // Layer=5.
                writer.WriteLine("[Area." + this.make3Digits(index) + "]");
                writer.WriteLine("Title=" + Title);
                writer.WriteLine("Local=" + Local);
                writer.WriteLine("Layer=" + index);
                writer.WriteLine("Active=" + (Active ? "TRUE" : "FALSE"));
                writer.WriteLine("Required=" + (Required ? "TRUE" : "FALSE"));
            }

            writer.WriteLine();
        }
    }
}
