/*
 * Checks that constructing DelegateManager starts its private notice timer both with no key file
 * beside the library and with a key file that the test writes.
 */
using System.IO;
using System.Reflection;
using System.Timers;
using Xunit;

namespace GarriTor.Tests
{
    public class DelegateManagerTests
    {
        private static bool ArmsNotice()
        {
            // Disposed before the first tick, so the notice never ends the test host.
            using (DelegateManager manager = new DelegateManager())
            {
                // Reads the private dTimer by reflection, so renaming that field breaks this
                // lookup.
                Timer timer = (Timer)typeof(DelegateManager).GetField("dTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
                return timer.Enabled;
            }
        }

        [Fact]
        public void WithoutAValidKeyTheNoticeIsArmed()
        {
            // The key file is the library's path with .key as its extension.
            string keyFile = Path.ChangeExtension(typeof(DelegateManager).Assembly.Location, ".key");
            Assert.False(File.Exists(keyFile));
            Assert.True(ArmsNotice());

            File.WriteAllText(keyFile, "0123456789abcdef0123456789abcdef\n");
            try
            {
                Assert.True(ArmsNotice());
            }
            finally
            {
                // Deleted in finally so that a failed assertion leaves no key to change later
                // runs.
                File.Delete(keyFile);
            }
        }
    }
}
