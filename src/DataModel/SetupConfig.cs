/*
 * Holds the parsed manifest, the list of candidate target folders and a chosen folder path for the
 * setup run.
 */
using System;
using ViewModels;
using System.Collections.ObjectModel;
using System.Windows;

namespace DataModel
{
    public class SetupConfig
    {
        public VersionFile versionFile { get; set; }

        public ObservableCollection<MetaTrader> metaTraderslist { get; set; }

        public string MTFolder;

        internal Uri DistributiveFileUri(int iFile)
        {
            // versionFile has to be set and iFile has to lie within files, otherwise this throws.
            return versionFile.files[iFile].Uri();
        }

        internal int DistributivSize()
        {
            // Zero while no manifest has been loaded.
            if (versionFile == null)
            {
                return 0;
            }

            return versionFile.Size();
        }
    }
}
