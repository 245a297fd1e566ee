using System;

namespace GarriTor
{
    /// <summary>
    /// Reports the library version from fixed values; Version joins them as
    /// major.minor.revision-notes, which gives 1.5.983-P2(Release).
    /// </summary>
    public class MediaSuite
    {
        public static string Version
        {
            get
            {
                return string.Format("{0}.{1}.{2}-{3}", MajorVersion, MinorVersion, Revision, Notes);
            }
        }
        public static int MajorVersion { get { return 1; } }
        public static int MinorVersion { get { return 5; } }
        public static int Revision { get { return 983; } }
        public static string Notes { get { return "P2(Release)"; } }
    }
}
