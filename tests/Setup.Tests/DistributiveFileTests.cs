/*
 * Tests DistributiveFile against a throwaway terminal folder: each test instance creates a random
 * directory under the temp path holding terminal/MQL4, and Dispose deletes it. Each file is built
 * from a file element with destination MQL4 and the given name. Its bytes are set directly, and it
 * is copied into a MetaTrader whose Directory is that terminal folder.
 */
using System;
using System.IO;
using System.Xml.Linq;
using DataModel;
using Xunit;

namespace Setup.Tests
{
    public class DistributiveFileTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance per test, so each test gets its own random root.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string terminal;

        public DistributiveFileTests()
        {
            terminal = Path.Combine(root, "terminal");
            Directory.CreateDirectory(Path.Combine(terminal, "MQL4"));
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        private static DistributiveFile File(string name, byte[] content = null)
        {
            var element = XElement.Parse("<file destination=\"MQL4\"/>");
            element.SetAttributeValue("name", name);
            return new DistributiveFile(element) { content = content };
        }

        [Fact]
        public void CopyToWritesTheContentIntoTheTerminalsDestinationFolder()
        {
            File("a.mq4", new byte[] { 1, 2, 3 }).CopyTo(new MetaTrader { Directory = terminal });

            Assert.Equal(new byte[] { 1, 2, 3 }, System.IO.File.ReadAllBytes(Path.Combine(terminal, "MQL4", "a.mq4")));
        }

        [Fact]
        public void CopyToRefusesANameThatClimbsOutOfTheTerminalsFolder()
        {
            // Two parent steps from terminal/MQL4 would land in root. The assertions check that
            // CopyTo throws and that nothing was written there.
            var file = File(Path.Combine("..", "..", "escaped.mq4"), new byte[] { 1 });

            Assert.Throws<UnauthorizedAccessException>(() => file.CopyTo(new MetaTrader { Directory = terminal }));
            Assert.False(System.IO.File.Exists(Path.Combine(root, "escaped.mq4")));
        }

        [Fact]
        public void VersionIsReadFromAnAssemblyAndIsNullForAnythingElse()
        {
            var setupExe = typeof(SetupConfig).Assembly.Location;
            var expected = typeof(SetupConfig).Assembly.GetName().Version;
            var downloaded = File("Setup.exe", System.IO.File.ReadAllBytes(setupExe));

            Assert.Equal(expected, downloaded.GetVersion());
            // Before the copy there is no Setup.exe under terminal/MQL4, so the installed version
            // reads as null.
            Assert.Null(downloaded.TargetVersion(terminal));

            System.IO.File.Copy(setupExe, Path.Combine(terminal, "MQL4", "Setup.exe"));
            Assert.Equal(expected, downloaded.TargetVersion(terminal));

            // A script that is not an assembly yields null for both versions, even after it has
            // been installed.
            var script = File("a.mq4", new byte[] { 1, 2, 3 });
            script.CopyTo(new MetaTrader { Directory = terminal });
            Assert.Null(script.TargetVersion(terminal));
            Assert.Null(script.GetVersion());
        }
    }
}
