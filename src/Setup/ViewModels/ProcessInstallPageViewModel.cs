/*
 * Installs the downloaded files into each MetaTrader installation the user marked, running the
 * work on a BackgroundWorker. OnSelected gathers the entries of metaTraderslist with HaveToInstall
 * set into selectedMetaTraderslist, sets Installing and starts the worker. For each entry, DoWork
 * renames any existing QuickDeal.mq4 to .bak, copies every file in versionFile.files and records
 * Success or Failed, reporting progress so the item refreshes. When the worker finishes, the state
 * becomes Completed, which enables Back and, if at least one install succeeded, Next.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using DataModel;
using Setup.Resources;

namespace Setup.ViewModels
{
    public class ProcessInstallPageViewModel : SetupPageViewModelBase
    {
        private enum enState
        {
            Installing,
            Completed
        } ;

        private enState _state;

        private enState state
        {
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// Rebuilt on each OnSelected and read by DoWork on the worker thread.
        /// </summary>
        public ObservableCollection<MetaTrader> selectedMetaTraderslist { get; set; }

        public ProcessInstallPageViewModel(SetupConfig p_config) : base(p_config)
        {
            worker.DoWork += DoWork;
            worker.RunWorkerCompleted += OnCompleted;
            worker.ProgressChanged += OnProgressChanged;
        }

        /// <summary>
        /// UserState is the MetaTrader passed to ReportProgress; the percentage is always 0 here,
        /// and only the item's refresh matters.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var metatrader = e.UserState as MetaTrader;
            metatrader.RaisePropertiesChanged();
        }

        /// <summary>
        /// Raised even when some items failed, since DoWork catches exceptions per installation.
        /// </summary>
        private void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            state = enState.Completed;
            RaisePropertiesChanged();
        }

        /// <summary>
        /// WorkerReportsProgress must be true, or the ReportProgress calls in DoWork throw
        /// InvalidOperationException.
        /// </summary>
        private BackgroundWorker worker = new BackgroundWorker
        {
            WorkerSupportsCancellation = true,
            WorkerReportsProgress = true
        };

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            foreach (var metaTrader in selectedMetaTraderslist)
            {
                // Cancellation is checked before each installation and before each file, so a stop
                // between files leaves that installation partly copied with status Copying.
                if (worker.CancellationPending)
                {
                    return;
                }
                metaTrader.Status = enMetaTraderStatus.Copying;
                worker.ReportProgress(0, metaTrader);
                try
                {
                    // The backup runs before any copy, so the previous script survives as a .bak
                    // file.
                    BackupQuickDealMq4(metaTrader);
                    foreach (var file in setupConfig.versionFile.files)
                    {
                        if (worker.CancellationPending)
                        {
                            return;
                        }
                        file.CopyTo(metaTrader);
                        // Adds a fixed 100 ms per file, and the sleep below adds 300 ms per
                        // installation.
                        Thread.Sleep(100);
                    }
                    metaTrader.Status = enMetaTraderStatus.Success;
                }
                catch (System.Exception exception)
                {
                    // Any exception from the backup or a copy fails only this installation, and
                    // the loop goes on to the next; MessageBox.Show blocks the worker until it is
                    // dismissed.
                    metaTrader.Status = enMetaTraderStatus.Failed;
                    MessageBox.Show(string.Format(SetupRes.Message_ErrorInstalling,
                        metaTrader.Description) + exception.Message);
                }
                // The second report publishes the final Success or Failed status.
                worker.ReportProgress(0, metaTrader);
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// &lt;Directory&gt;\MQL4\Scripts\QuickDeal.mq4 is moved to the same path plus ".bak". An
        /// old backup is deleted first because File.Move throws if the destination exists, and if
        /// there is no source, nothing happens.
        /// </summary>
        private void BackupQuickDealMq4(MetaTrader metaTrader)
        {
            string filePath = Path.Combine(metaTrader.Directory, "MQL4", "Scripts", "QuickDeal.mq4");
            string destPath = filePath + ".bak";
            if (File.Exists(filePath))
            {
                if (File.Exists(destPath))
                {
                    File.Delete(destPath);
                }
                File.Move(filePath, destPath);
            }
        }

        public override string DisplayName
        {
            get
            {
                switch (state)
                {
                    case enState.Installing:
                        return SetupRes.PageDisplayName_Installing;
                    default:
                        return SetupRes.PageDisplayName_InstallationCompleted;
                }
            }
        }

        /// <summary>
        /// With two selected installations, one Failed and one Success gives true; if all are
        /// Failed, Next stays disabled.
        /// </summary>
        internal override bool CanMoveToNextPage()
        {
            return state == enState.Completed && IsAnySuccess();
        }

        private bool IsAnySuccess()
        {
            // The list is null before the first OnSelected.
            if (selectedMetaTraderslist == null)
            {
                return false;
            }
            return selectedMetaTraderslist.FirstOrDefault(a => a.Status == enMetaTraderStatus.Success) != null;
        }

        public override bool CanMoveToPreviousPage()
        {
            return state == enState.Completed;
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if the worker is still busy; Back is
        /// allowed only after Completed, which keeps a reselection from overlapping a run.
        /// </summary>
        public override void OnSelected()
        {
            selectedMetaTraderslist = new ObservableCollection<MetaTrader>();
            foreach (var metatrader in setupConfig.metaTraderslist)
            {
                if (metatrader.HaveToInstall)
                {
                    selectedMetaTraderslist.Add(metatrader);
                }
            }
            // Installing is set before the worker starts, so DisplayName already reads Installing.
            state = enState.Installing;
            worker.RunWorkerAsync();
            RaisePropertiesChanged();
        }

        private void RaisePropertiesChanged()
        {
            RaisePropertyChanged(() => setupConfig.metaTraderslist);
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => selectedMetaTraderslist);
            CommandManager.InvalidateRequerySuggested();
        }
    }
}
