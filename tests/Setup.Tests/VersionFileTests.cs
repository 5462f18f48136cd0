/*
 * Checks that VersionFile parses the server's version.xml bytes into its file list, and that
 * SetupConfig totals their sizes and builds each download URI. Bytes that are not that XML give an
 * empty list instead of an exception.
 */
using System.Text;
using DataModel;
using Setup.Resources;
using Xunit;

namespace Setup.Tests
{
    public class VersionFileTests
    {
        // version.xml as the update server sends it: UTF-16 text.
        internal static byte[] ServerBytes(string xml)
        {
            return Encoding.Unicode.GetBytes(xml);
        }

        /// <summary>
        /// Also used by SelectDestinationPageViewModelTests. The setup element is not counted among
        /// the files, since the tests expect exactly two entries.
        /// </summary>
        internal const string TwoFiles =
            "<?xml version=\"1.0\"?><distributive>" +
            "<file name=\"a.mq4\" destination=\"MQL4\" size=\"2048\"/>" +
            "<file name=\"b.ex4\" destination=\"MQL4\" size=\"1024\"/>" +
            "<setup name=\"Setup.exe\"/></distributive>";

        [Fact]
        public void ServerBytesGiveTheFilesTheirSizeAndDownloadUris()
        {
            var config = new SetupConfig { versionFile = new VersionFile(ServerBytes(TwoFiles)) };

            var files = config.versionFile.files;
            Assert.Equal(2, files.Count);
            Assert.Equal("a.mq4", files[0].Name);
            Assert.Equal("MQL4", files[1].Destination);
            Assert.Equal(3072, config.DistributivSize());
            // The URI is the distributive base URL, then the file name, then the deploy extension.
            Assert.Equal(BrokerRes.DistributiveURL + "b.ex4" + BrokerRes.DeployExtension,
                config.DistributiveFileUri(1).ToString());
        }

        [Fact]
        public void BytesThatAreNoVersionXmlGiveAnEmptyList()
        {
            // UTF-8 text that is not XML at all still gives an empty list.
            Assert.Empty(new VersionFile(Encoding.UTF8.GetBytes("not xml")).files);
        }
    }
}
