/*
 * Holds the installer's constants: the download base URL, the manifest file name, the extension
 * added to each download, the manifest's element and attribute names, and the local setup folder.
 * VersionFileUrl and DistributiveFile.Uri build addresses by plain concatenation, so
 * DistributiveURL has to end with a slash.
 */
using System;
using Setup.Resources;
using System.IO;

namespace Setup.Resources
{
    public static class BrokerRes
    {
        public static string TerminalCompanyName = "Common";

        public static string DistributiveURL = "http://www.updates.example/downloads/QD/common/";
        
        public static string VersionFileName = "version.xml";

        public static string DeployExtension = ".deploy";

        public static string DistributiveFileAttrNameDestination = "destination";
        public static string DistributiveFileAttrNameFileName = "name";
        public static string DistributiveFileAttrNameSize = "size";
        public static string DistributiveFileAttrNameVersion = "version";
        public static string DistributiveFileElementName = "file";
        public static string SetupDistributiveFileElementName = "setup";
        public static string DistributiveFileAttrNameZip = "zip";

        public static string SetupFileName = "Setup.exe";
        public static string SetupFolder = "QuickDeal";
            
        internal static string VersionFileUrl()
        {
            return DistributiveURL + VersionFileName;
        }

        internal static Uri VersionFileUri()
        {
            return new Uri(VersionFileUrl());
        }

        internal static string SetupDirectory()
        {
            // A folder under the user's Personal (Documents) folder, created if it is absent;
            // every call checks again.
            var path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), SetupFolder);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
