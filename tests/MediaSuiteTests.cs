/*
 * Pins the exact text that MediaSuite.Version builds from its parts.
 */
using Xunit;

namespace GarriTor.Tests
{
    public class MediaSuiteTests
    {
        [Fact]
        public void VersionJoinsItsParts()
        {
            Assert.Equal("1.5.983-P2(Release)", MediaSuite.Version);
        }
    }
}
