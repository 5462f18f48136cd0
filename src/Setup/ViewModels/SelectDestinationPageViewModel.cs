/*
 * Runs the destination step of the setup wizard. Each time the page is shown, it scans the
 * terminal folders under the roaming application data directory and rebuilds the shared MetaTrader
 * list in the SetupConfig. Each entry is marked for installation unless a previous installation is
 * detected. The user toggles entries one at a time or all at once through lazily cached commands.
 * When no entries are found, a folder chosen by browsing becomes the single target on leaving the
 * page. Every change ends in RaisePropertiesChanged, so the view's derived texts and flags stay
 * current.
 */
namespace Setup.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Input;
    using System.Windows.Threading;

    using DataModel;

    using Setup.Command;
    using Setup.Resources;

    using MessageBox = System.Windows.MessageBox;
    using System.Windows.Forms;

    public class SelectDestinationPageViewModel : SetupPageViewModelBase
    {
        #region Construction

        /// <summary>
        /// The browse path starts at the 32-bit Program Files folder and falls back to Program
        /// Files when that folder is missing. Directory.Exists returns false for an empty path, so
        /// an empty result falls back too.
        /// </summary>
        public SelectDestinationPageViewModel(SetupConfig p_config)
            : base(p_config)
        {
            metatraderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFilesX86);

            if (!Directory.Exists(metatraderPath))
            {
                metatraderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            }
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// The title depends on the scan result, which is why RaisePropertiesChanged re-raises it
        /// after every list change.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (IsMetaTraderFound)
                {
                    return SetupRes.PageDisplayName_SelectDestination;
                }
                else
                {
                    return SetupRes.PageDisplayName_NoMetaTraderFound;
                }
            }
        }
        #endregion

        #region Public Properties
        public MetaTrader selectedMetaTrader { get; set; }

        public bool IsMetaTraderFound
        {
            get
            {
                return (this.setupConfig.metaTraderslist.Count > 0);
            }
        }

        public bool NoMetaTraderFound
        {
            get
            {
                return !(IsMetaTraderFound);
            }
        }

        /// <summary>
        /// Required space is the selected count times the distributive size divided by 1024,
        /// formatted with no decimals. For example, 3 selected entries and a size of 2048 give 6.
        /// Returns null when the list is empty.
        /// </summary>
        public string DistributivSizeText
        {
            get
            {
                if (NoMetaTraderFound)
                {
                    return null;
                }

                double requiredSpace = HaveToInstallCount() * (DistributivSize() / 1024.0);
                return string.Format(SetupRes.SelectDestinationPageView_Text1, requiredSpace.ToString("N0"));
            }
        }

        /// <summary>
        /// Counts the entries whose HaveToInstall flag is set; an empty list gives 0.
        /// </summary>
        private int HaveToInstallCount()
        {
            return (
                from a in setupConfig.metaTraderslist
                where a.HaveToInstall
                select a).Count();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// With detected terminals, Next needs at least one selected entry. Otherwise it needs the
        /// browsed folder to contain the MQL4 subfolder named in the resources.
        /// </summary>
        internal override bool CanMoveToNextPage()
        {
            if (IsMetaTraderFound)
            {
                return HaveToInstallCount() > 0;
            }
            return MetaTraderFolderExist();
        }

        public override bool CanMoveToPreviousPage()
        {
            return true;
        }

        /// <summary>
        /// Runs just before the wizard leaves this page. Without detected terminals, the list is
        /// replaced by one holding only the browsed folder, described by its last path segment. If
        /// that folder lacks the MQL4 subfolder, the new list stays empty.
        /// </summary>
        public override void OnNextPage()
        {
            if (NoMetaTraderFound)
            {
                this.setupConfig.metaTraderslist = new ObservableCollection<MetaTrader>();
                if (MetaTraderFolderExist())
                {
                    MetaTrader browsedMetaTrader = this.AddMetaTrader(_metatraderPath, Path.GetFileName(_metatraderPath));
                    browsedMetaTrader.HaveToInstall = true;
                }
            }
        }

        /// <summary>
        /// The list is rebuilt from scratch on every visit, so returning to this page repeats the
        /// scan instead of appending duplicates. A folder counts only if it has the MQL4 subfolder
        /// and an origin file. That file is read as UTF-16, and only the last path segment of its
        /// content becomes the broker description.
        /// </summary>
        public override void OnSelected()
        {
            this.setupConfig.metaTraderslist = new ObservableCollection<MetaTrader>();
            try
            {
                string originFolders = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), SetupRes.MetaQuotesTerminalFolder);

                // A missing root folder yields no entries rather than an exception.
                foreach (string folder in Directory.Exists(originFolders) ? Directory.EnumerateDirectories(originFolders) : Enumerable.Empty<string>())
                {
                    string metatraderMQL4 = CombineMQL4Path(folder);
                    if (Directory.Exists(metatraderMQL4))
                    {
                        string originfile = Path.Combine(folder, SetupRes.OriginFileName);
                        if (File.Exists(originfile))
                        {
                            using (StreamReader objReader = new StreamReader(originfile, Encoding.Unicode))
                            {
                                string brokerName = Path.GetFileName(objReader.ReadToEnd());

                                // Empty origin content leaves that folder out of the list.
                                if (!string.IsNullOrEmpty(brokerName))
                                {
                                    this.AddMetaTrader(folder, brokerName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the scan early; entries added before it stay in the list, and
                // notifications are still raised below.
                MessageBox.Show("Error: " + ex.Message);
            }

            this.RaisePropertiesChanged();
        }

        /// <summary>
        /// New entries start selected. CheckPreviousInstallation against the configured version
        /// file sets Status, and an entry reported as Installed is then unselected before it is
        /// appended.
        /// </summary>
        private MetaTrader AddMetaTrader(string dir, string BrokerName)
        {
            MetaTrader newMetatrader = new MetaTrader()
            {
                HaveToInstall = true,
                Directory = dir,
                Description = BrokerName
            };

            newMetatrader.CheckPreviousInstallation(setupConfig.versionFile);

            if (newMetatrader.Status == enMetaTraderStatus.Installed)
            {
                newMetatrader.HaveToInstall = false;
            }

            setupConfig.metaTraderslist.Add(newMetatrader);

            return newMetatrader;
        }


        private int DistributivSize()
        {
            return setupConfig.DistributivSize();
        }
        #endregion

        #region SwitchInstallCommand
        private RelayCommand _switchInstallCommand;
        public ICommand SwitchInstallCommand
        {
            get
            {
                if (_switchInstallCommand == null)
                {
                    // Created on first access and reused afterwards; CanSwitchInstall controls
                    // whether it is enabled.
                    _switchInstallCommand = new RelayCommand(() => SwitchInstall(), () => CanSwitchInstall);
                }

                return _switchInstallCommand;
            }
        }

        /// <summary>
        /// Flips the highlighted entry's flag, then refreshes that entry's bindings and the page's
        /// size text and flags.
        /// </summary>
        private void SwitchInstall()
        {
            if (!CanSwitchInstall)
            {
                return;
            }
            selectedMetaTrader.HaveToInstall = !selectedMetaTrader.HaveToInstall;
            selectedMetaTrader.RaisePropertiesChanged();
            RaisePropertiesChanged();
        }

        public bool CanSwitchInstall
        {
            get
            {
                return (selectedMetaTrader != null);
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Raises notifications for every property derived from the list or the browse path, so
        /// callers use it after changing either one.
        /// </summary>
        private void RaisePropertiesChanged()
        {
            base.RaisePropertyChanged(() => this.setupConfig.metaTraderslist);
            base.RaisePropertyChanged(() => this.DistributivSizeText);
            base.RaisePropertyChanged(() => this.IsMetaTraderFound);
            base.RaisePropertyChanged(() => this.NoMetaTraderFound);
            base.RaisePropertyChanged(() => this.DisplayName);
            base.RaisePropertyChanged(() => this.metatraderPath);
        }
        #endregion

        private string _metatraderPath;

        /// <summary>
        /// Assigning the path raises the full set of notifications, including for the path itself.
        /// </summary>
        public string metatraderPath
        {
            get
            {
                return this._metatraderPath;
            }
            set
            {
                this._metatraderPath = value;
                this.RaisePropertiesChanged();
            }
        }


        private string CombineMQL4Path(string path)
        {
            return Path.Combine(path, SetupRes.MQL4Folder);
        }

        /// <summary>
        /// A browsed folder is accepted only when its MQL4 subfolder exists.
        /// </summary>
        private bool MetaTraderFolderExist()
        {
            return Directory.Exists(this.CombineMQL4Path(metatraderPath));
        }

        #region SelectAll
        private RelayCommand _SelectAllCommand;
        public ICommand SelectAllCommand
        {
            get
            {
                if (_SelectAllCommand == null)
                {
                    _SelectAllCommand = new RelayCommand(() => SelectAll(), () => CanSelectAll);
                }
                return _SelectAllCommand;
            }
        }

        /// <summary>
        /// Applies one flag value to every entry, refreshing each entry and then the page once at
        /// the end.
        /// </summary>
        private void SetHaveToInstall(bool value)
        {
            foreach (MetaTrader m in this.setupConfig.metaTraderslist)
            {
                m.HaveToInstall = value;
                m.RaisePropertiesChanged();
            }
            RaisePropertiesChanged();
        }

        private void SelectAll()
        {
            SetHaveToInstall(true);
        }

        /// <summary>
        /// Enabled while any entry is unselected: 2 of 3 selected gives 2 &lt; 3, true; an empty
        /// list gives 0 &lt; 0, false.
        /// </summary>
        public bool CanSelectAll
        {
            get
            {
                return (HaveToInstallCount() < setupConfig.metaTraderslist.Count);
            }
        }
        #endregion

        #region UnselectAll
        private RelayCommand _UnselectAllCommand;
        public ICommand UnselectAllCommand
        {
            get
            {
                if (_UnselectAllCommand == null)
                {
                    _UnselectAllCommand = new RelayCommand(() => UnselectAll(), () => CanUnselectAll);
                }
                return _UnselectAllCommand;
            }
        }

        private void UnselectAll()
        {
            SetHaveToInstall(false);
        }

        /// <summary>
        /// Enabled while at least one entry is selected.
        /// </summary>
        public bool CanUnselectAll
        {
            get
            {
                return (HaveToInstallCount() > 0);
            }
        }
        #endregion


        #region BrowseCommand
        private RelayCommand _BrowseCommand;
        public ICommand BrowseCommand
        {
            get
            {
                if (_BrowseCommand == null)
                {
                    _BrowseCommand = new RelayCommand(() =>BrowseFolder());
                }
                return _BrowseCommand;
            }
        }

        /// <summary>
        /// Opens the folder picker at the current path; if the dialog is cancelled, the path stays
        /// unchanged.
        /// </summary>
        private void BrowseFolder()
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.SelectedPath = metatraderPath;
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                metatraderPath = dialog.SelectedPath;
                RaisePropertiesChanged();
            }
        }
        #endregion

    }
}
