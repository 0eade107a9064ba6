/*
 * Holds one profile item: a scenery title tied to a profile ID.
 */
using System.Diagnostics;

namespace SceneryProfiler
{
    public class ProfileItem
    {
        public int profileID;
        public string title;

        [DebuggerStepThrough()]
        public ProfileItem()
        {
        }
    }
}
