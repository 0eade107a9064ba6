/*
 * Pairs a file name and its text encoding with a list of AddonPackage entries that starts out
 * empty.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace SceneryProfiler
{
  public class AddOnConfig
  {
    public string filename;
    public List<AddonPackage> packages;
    public Encoding fileEncoding;

    public AddOnConfig(string filename, Encoding fileEncoding)
    {
      this.filename = filename;
      this.fileEncoding = fileEncoding;
      // Starting with an empty list rather than null lets callers add packages without a null
      // check.
      packages = new List<AddonPackage>();
    }
  }
}
