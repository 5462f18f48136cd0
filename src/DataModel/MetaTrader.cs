/*
 * Represents one target installation folder in a list, with an install flag, a description and a
 * status whose display text StatusDesc derives. CheckPreviousInstallation compares each downloaded
 * file's assembly version with the copy already in Directory and sets Status from the result. The
 * setters do not notify, so RaisePropertiesChanged has to be called afterwards to update bindings.
 */
using System;
using ViewModels;
using System.Windows;

namespace DataModel
{
    public class MetaTrader: Observable
    {
        /// <summary>
        /// Base folder that DistributiveFile.TargetPath and CopyTo build on.
        /// </summary>
        public string Directory;

        public bool HaveToInstall { get; set; }

        public string Description { get; set; }

        public enMetaTraderStatus Status { get; set; }

        public string StatusDesc
        {
            get
            {
                switch (Status)
                {
                    case enMetaTraderStatus.Success: return "Success";
                    case enMetaTraderStatus.Copying: return "Copying...";
                    case enMetaTraderStatus.OldVersion: return "Old Version";
                    case enMetaTraderStatus.Failed: return "Failed";
                    case enMetaTraderStatus.Installed: return "Installed";
                }
                // None, and any value not listed above, shows as empty text.
                return "";
            }
        }

        internal void RaisePropertiesChanged()
        {
            RaisePropertyChanged(() => this.HaveToInstall);
            RaisePropertyChanged(() => this.Description);
            RaisePropertyChanged(() => this.StatusDesc);
            RaisePropertyChanged(() => this.Status);
        }

        internal void CheckPreviousInstallation(VersionFile versionFile)
        {
            // Reset first, so a folder with no comparable files ends as None.
            Status = enMetaTraderStatus.None;
            if (versionFile == null)
            {
                return;
            }

            foreach (var file in versionFile.files)
            {
                try
                {
                    // A file missing from the folder, or one that cannot be loaded as an assembly,
                    // gives null and is skipped.
                    var targetVersion = file.TargetVersion(this.Directory);
                    if (targetVersion == null)
                    {                      
                        continue;
                    }

                    var downloadedVersion = file.GetVersion();
                    if (downloadedVersion == null)
                    {                 
                        continue;
                    }

                    // One file newer than its installed copy marks the whole folder OldVersion,
                    // and later files cannot lower it back to Installed; e.g. downloaded 1.2
                    // against installed 1.1 gives OldVersion.
                    if (downloadedVersion.CompareTo(targetVersion) > 0)
                    {
                        Status = enMetaTraderStatus.OldVersion;
                    }
                    else if (Status != enMetaTraderStatus.OldVersion)
                    {
                        Status = enMetaTraderStatus.Installed;
                    }
                }
                catch (Exception e)
                {
                    // Errors, such as a path that leaves the folder, are shown to the user, and
                    // the loop continues with the next file.
                    MessageBox.Show(e.Message);
                }


            }
        }
    }
}
