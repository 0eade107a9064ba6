/*
 * Describes one add-on component as a set of string fields, each written to and read from an XML
 * element of the same name, including numeric-looking values such as Layer. It also carries a
 * back-reference to its AddonPackage, a SceneryElement and two integer indexes, none of which are
 * serialized.
 */
using System;
using System.Xml.Serialization;

namespace SceneryProfiler
{
  public class AddonComponent
  {
    [XmlElement(ElementName = "Category")]
    public string Category;
    [XmlElement(ElementName = "Path")]
    public string Path;
    [XmlElement(ElementName = "Name")]
    public string Name;
    [XmlElement(ElementName = "Type")]
    public string Type;
    [XmlElement(ElementName = "Layer")]
    public string Layer;
    [XmlElement(ElementName = "CommandLine")]
    public string CommandLine;
    [XmlElement(ElementName = "DLLType")]
    public string DLLType;
    [XmlElement(ElementName = "DLLStartName")]
    public string DLLStartName;
    [XmlElement(ElementName = "DLLStopName")]
    public string DLLStopName;
    [XmlElement(ElementName = "NewConsole")]
    public string NewConsole;

    /// <summary>
    /// XmlSerializer skips XmlIgnore fields, so after deserialization these stay null or zero until
    /// other code assigns them.
    /// </summary>
    [XmlIgnore]
    public AddonPackage package;
    [XmlIgnore]
    public SceneryElement eleRef;
    [XmlIgnore]
    public int index;
    [XmlIgnore]
    public int configIndex;
  }
}
