/*
 * Describes one downloadable file in the version manifest, reading its name, destination folder,
 * size, version and zip attributes from its XML element on every access. Once downloaded, the
 * bytes are kept in content, which then overrides the advertised size and supplies the version
 * through assembly loading. Target paths join a base directory with Destination and Name, and
 * PathWithin throws for any result that resolves outside that base. CopyTo writes content into a
 * MetaTrader folder, and TargetVersion reads the version of a copy already installed there so it
 * can be compared.
 */
using System;
using System.Xml.Linq;
using ViewModels;
using System.IO;
using System.IO.Compression;
using Common;

namespace DataModel
{
    public class DistributiveFile : Observable
    {
        /// <summary>
        /// Manifest element behind the read-only properties; if it is null, SafeXml returns the
        /// defaults.
        /// </summary>
        XElement element = null;

        public DistributiveFile(XElement p_element)
        {
            element = p_element;            
        }

        public int Size
        {
            get
            {
                // The downloaded length takes precedence over the size attribute, e.g. an
                // attribute of 1000 with 1024 bytes downloaded gives 1024.
                if (content != null)
                {
                    return content.Length;
                }
                return SafeXml.AttributeInt(element, Setup.Resources.BrokerRes.DistributiveFileAttrNameSize, 0);
            }
        }

        public Version version
        {
            get
            {
                var v = SafeXml.AttributeString(element, Setup.Resources.BrokerRes.DistributiveFileAttrNameVersion, "");
                if (string.IsNullOrEmpty(v))
                {
                    return null;
                }
                // A non-empty but malformed string makes the Version constructor throw to the
                // caller, and HasVersion passes that on too.
                return new Version(v);
            }
        }

        public bool HasVersion
        {
            get
            {
                return version != null;
            }
        }

        public string Name
        {
            get
            {
                return SafeXml.AttributeString(element, Setup.Resources.BrokerRes.DistributiveFileAttrNameFileName, "");
            }
        }

        public string Destination
        {
            get
            {
                return SafeXml.AttributeString(element, Setup.Resources.BrokerRes.DistributiveFileAttrNameDestination, "");
            }
        }

        public string Zip
        {
            get
            {
                return SafeXml.AttributeString(element, Setup.Resources.BrokerRes.DistributiveFileAttrNameZip, "");
            }
        }

        /// <summary>
        /// Set without a change notification; RaisePropertiesChanged pushes the value to bindings.
        /// </summary>
        public int Percentage
        {
            get;
            set;
        }

        public void RaisePropertiesChanged()
        {
            RaisePropertyChanged(() => this.Name);
            RaisePropertyChanged(() => this.Percentage);
        }

        internal string TargetPath(string Directory)
        {
            // E.g. Directory "C:\MT", Destination "MQL4\Libraries" and Name "a.dll" give
            // "C:\MT\MQL4\Libraries\a.dll"; a Name that resolves above "C:\MT" makes PathWithin
            // throw.
            return PathWithin(Directory, System.IO.Path.Combine(Directory, Destination, Name));            
        }

        private static string PathWithin(string baseDirectory, string path)
        {
            // An empty base means the current directory; the trailing separator added below stops
            // "C:\MT2" from counting as inside "C:\MT".
            var fullBase = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            if (!fullBase.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                fullBase += System.IO.Path.DirectorySeparatorChar;
            }
            var fullPath = System.IO.Path.GetFullPath(path);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("File path is outside of the folder " + baseDirectory);
            }
            // Returns the path as it was combined, not its normalized full form.
            return path;
        }

        public byte[] content { get; set; }

        internal void CopyTo(MetaTrader metaTrader)
        {
            var path = TargetPath(metaTrader.Directory);
            // FileMode.Create overwrites any existing file; content has to be filled by a download
            // first.
            using (var stream = new FileStream(path, FileMode.Create))
            {
                stream.Write(content, 0, content.Length);
            }
        }

        internal Version AssemblyVersion(string assemblyPath)
        {
            if (!File.Exists(assemblyPath))
            {
                return null;
            }

            // A missing file gives null; otherwise its bytes are loaded as an assembly to read the
            // version.
            return GetVersion(File.ReadAllBytes(assemblyPath));
        }

        internal Version TargetVersion(string Directory)
        {
            return AssemblyVersion(TargetPath(Directory));
        }

        private Version GetVersion(byte[] assemblyContent)
        {
            try
            {
                // Null content or bytes that are not an assembly end in the catch, so null is
                // returned.
                return System.Reflection.Assembly.Load(assemblyContent).GetName().Version;
            }
            catch
            {               

            }
            return null;
        }

        internal Version GetVersion()
        {
            return GetVersion(content);
        }

        internal Uri Uri()
        {
            // The download address is the base URL, then Name, then the deploy extension, e.g.
            // "a.dll" becomes ".../a.dll.deploy".
            return new Uri(Setup.Resources.BrokerRes.DistributiveURL + Name + Setup.Resources.BrokerRes.DeployExtension);
        }

        internal string SetupPath()
        {
            var setupDirectory = Setup.Resources.BrokerRes.SetupDirectory();
            // Setup files go straight into the setup directory, still checked against leaving it.
            return PathWithin(setupDirectory, System.IO.Path.Combine(setupDirectory, Name));
        }
    };
}
