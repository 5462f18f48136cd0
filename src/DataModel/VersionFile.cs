/*
 * Parses the downloaded manifest into two lists of DistributiveFile: one from the setup elements
 * and one from the file elements directly under the root. The raw bytes are decoded as UTF-16 and
 * re-encoded as UTF-8 before XML parsing, with DTDs ignored and no resolver. Size adds up the file
 * entries only.
 */
using System.Text;
using ViewModels;
using Setup.Resources;
using System.Xml;
using System.Xml.Linq;
using System.IO;
using System.IO.Compression;
using System.Windows;
using System.Collections.ObjectModel;
using Common;


namespace DataModel
{
    public class VersionFile : Observable
    {
        public ObservableCollection<DistributiveFile> files { get; set; }

        public ObservableCollection<DistributiveFile> setupFiles { get; set; }

        public VersionFile(byte[] content)
        {
            string str = System.Text.Encoding.Unicode.GetString(content);            
            // Preset so that files is an empty list when parsing fails; setupFiles stays null in
            // that case.
            files = new ObservableCollection<DistributiveFile>();
            try
            {
                using (var stream = new MemoryStream(UTF8Encoding.UTF8.GetBytes(str)))
                {
                    var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
                    using (var reader = XmlReader.Create(stream, settings))
                    {
                        var doc = XDocument.Load(reader);
                        // Only direct children of the root are read; nested elements of the same
                        // name are not.
                        setupFiles = LoadFiles(doc.Root, BrokerRes.SetupDistributiveFileElementName);
                        files = LoadFiles(doc.Root, BrokerRes.DistributiveFileElementName);
                    }
                }
               
            }
            catch
            {
            }
        }

        private ObservableCollection<DistributiveFile> LoadFiles(XElement Root, string ElementName)
        {
            var ret = new ObservableCollection<DistributiveFile>();
            foreach (var element in Root.Elements(ElementName))
            {
                ret.Add(new DistributiveFile(element));
            }
            return ret;
        }

        public int Size()
        {
            int size = 0;
            foreach (var file in files)
            {
                // Each file counts its downloaded length when content is present, and its size
                // attribute otherwise.
                size += file.Size;
            }
            return size;
        }
    }
}
