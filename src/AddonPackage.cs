namespace SceneryProfiler
{
    /// <summary>
    /// Where a scenery element comes from: the [General] part, an area of scenery.cfg, or a
    /// component of an add-on.xml package.
    /// </summary>
    public enum PARENT
    {
        GENERAL,
        SCENERYCFG,
        ADDONXML
    }

    /// <summary>
    /// One package of an add-ons.cfg file; index is its place in that file.
    /// </summary>
    public class AddonPackage
    {
        public int index;
    }
}
