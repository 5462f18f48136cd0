/*
 * Drives a wizard page that downloads a version file and then, one after another, each
 * distributive file it lists, all over a single WebClient. OnSelected starts the version-file
 * request, and OnDownloadCompleted routes each completion by the current state. A version-file
 * result becomes setupConfig.versionFile and starts file 0; each distributive result stores its
 * bytes in the current file and advances iFile until the last, then raises the move-next event. A
 * failure or cancellation switches to an error state, which enables Back, and every state change
 * refreshes bound properties and command availability.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Input;
using DataModel;
using Setup.Resources;
using ViewModels;

namespace Setup.ViewModels
{
    public class DownloadingPageViewModel : SetupPageViewModelBase
    {
        /// <summary>
        /// States in flow order; the current value selects the completion handler, the display
        /// name, the error text and which navigation moves are allowed.
        /// </summary>
        private enum enState
        {
            DownloadingVersionFile,
            ErrorDownloadingVersionFile,
            DownloadingDistributiveFile,
            ErrorDownloadingDistributiveFile,
            DownloadDistributiveFileCompleted
        } ;

        private enState _state;

        /// <summary>
        /// The setter notifies every dependent property on each assignment, so setting state is
        /// enough for the UI to refresh.
        /// </summary>
        private enState state
        {
            get { return _state; }
            set
            {
                _state = value;
                RaisePropertiesChanged();
            }
        }

        private void RaisePropertiesChanged()
        {
            RaisePropertyChanged(() => DisplayName);
            RaisePropertyChanged(() => ErrorMessage);
            // The config, versionFile and its file list are notified too, so grids bound to
            // versionFile.files refresh after the version file is replaced.
            RaisePropertyChanged(() => setupConfig);
            RaisePropertyChanged(() => setupConfig.versionFile);
            RaisePropertyChanged(() => setupConfig.versionFile.files);
            // Makes WPF re-query CanExecute on its commands, so navigation buttons follow
            // CanMoveToNextPage and CanMoveToPreviousPage as the state changes.
            CommandManager.InvalidateRequerySuggested();
        }

        public string ErrorMessage
        {
            get
            {
                switch (state)
                {
                    case enState.ErrorDownloadingVersionFile:
                        return SetupRes.Message_ErrorDownloadingVersionFile;
                    case enState.ErrorDownloadingDistributiveFile:
                        return string.Format(SetupRes.Message_ErrorDownloadingDistributiveFile,
                            currentDistributiveFile.Name);
                    default:
                        return "";
                }
            }
        }

        private int _iFile;

        /// <summary>
        /// The setter needs versionFile loaded and silently ignores out-of-range values, keeping
        /// _iFile and currentDistributiveFile unchanged; with 3 files, setting 3 does nothing.
        /// </summary>
        private int iFile
        {
            get { return _iFile; }
            set
            {
                if (value >= 0 && value < setupConfig.versionFile.files.Count)
                {
                    _iFile = value;
                    currentDistributiveFile = setupConfig.versionFile.files[_iFile];
                }
            }
        }

        private DistributiveFile currentDistributiveFile;
        /// <summary>
        /// One client serves the version file and every distributive file, so downloads run
        /// strictly one at a time.
        /// </summary>
        private WebClient client;

        public DownloadingPageViewModel(SetupConfig p_config)
            : base(p_config)
        {
            // Handlers are attached once; the state, not the request, decides which phase a
            // completion belongs to.
            client = new WebClient();
            client.DownloadDataCompleted += OnDownloadCompleted;
            client.DownloadProgressChanged += OnDownloadProgressChanged;
        }

        private void OnDownloadCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // Completions that arrive in any other state are ignored.
            switch (state)
            {
                case enState.DownloadingVersionFile:
                    OnDownloadVersionFileCompleted(e);
                    break;
                case enState.DownloadingDistributiveFile:
                    OnDownloadDistributiveFileCompleted(e);
                    break;
            }
        }

        private void OnDownloadDistributiveFileCompleted(DownloadDataCompletedEventArgs e)
        {
            // Cancellation is treated as an error, and in that case e.Error may be null.
            if (e.Cancelled || e.Error != null)
            {
                OnErrorDownloadDistributiveFile(e.Error);
                return;
            }

            currentDistributiveFile.content = e.Result;
            // With 3 files, completing file 0 or 1 advances to the next; completing file 2 (iFile
            // 2 == Count - 1) ends the sequence.
            if (iFile < setupConfig.versionFile.files.Count - 1)
            {
                iFile++;
                StartDownloadNextDistributiveFile();
            }
            else
            {
                // State is set before the event, so CanMoveToNextPage already returns true when
                // listeners react to it.
                state = enState.DownloadDistributiveFileCompleted;
                OnMoveToNextPage();
            }
        }

        /// <summary>
        /// Only exceptions thrown while starting the request land in the catch; network failures
        /// arrive later through OnDownloadCompleted.
        /// </summary>
        private void StartDownloadNextDistributiveFile()
        {
            try
            {
                client.DownloadDataAsync(setupConfig.DistributiveFileUri(iFile));
            }
            catch
            {
                state = enState.ErrorDownloadingDistributiveFile;   
            }
        }

        private void OnDownloadVersionFileCompleted(DownloadDataCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                OnErrorDownloadVersionFile(e.Error);
                return;
            }
            // iFile must be set to 0 after parsing so that currentDistributiveFile names the first
            // entry before its download starts.
            setupConfig.versionFile = new VersionFile(e.Result);
            iFile = 0;
            state = enState.DownloadingDistributiveFile;
            RaisePropertiesChanged();
            StartDownloadNextDistributiveFile();
        }

        /// <summary>
        /// The visible message comes from resources through ErrorMessage, not from the exception.
        /// </summary>
        private void OnErrorDownloadVersionFile(Exception exception)
        {
            state = enState.ErrorDownloadingVersionFile;
            RaisePropertiesChanged();
        }

        private void OnErrorDownloadDistributiveFile(Exception exception)
        {
            state = enState.ErrorDownloadingDistributiveFile;
            RaisePropertiesChanged();
        }

        public override string DisplayName
        {
            get
            {
                switch (state)
                {
                    case enState.DownloadingVersionFile:
                        return SetupRes.PageDisplayName_DownloadingVersionFile;
                    case enState.DownloadDistributiveFileCompleted:
                        return SetupRes.PageDisplayName_DownloadingCompleted;
                    case enState.DownloadingDistributiveFile:
                        return SetupRes.PageDisplayName_DownloadingDistributiveFile;
                    case enState.ErrorDownloadingVersionFile:
                        return SetupRes.PageDisplayName_ErrorDownloadingVersionFile;
                    case enState.ErrorDownloadingDistributiveFile:
                        return SetupRes.PageDisplayName_ErrorDownloadingDistributiveFile;
                    default:
                        return SetupRes.PageDisplayName_DownloadingDistributiveFile;
                }
            }
        }

        /// <summary>
        /// Next unlocks only after the last distributive file has arrived.
        /// </summary>
        internal override bool CanMoveToNextPage()
        {
            return state == enState.DownloadDistributiveFileCompleted;
        }

        /// <summary>
        /// Back is offered only after a failure; selecting the page again calls OnSelected, which
        /// restarts from the version file.
        /// </summary>
        public override bool CanMoveToPreviousPage()
        {
            return state == enState.ErrorDownloadingVersionFile || state == enState.ErrorDownloadingDistributiveFile;
        }

        /// <summary>
        /// Starts the whole chain; a failure to even start the request goes straight to the
        /// version-file error state.
        /// </summary>
        public override void OnSelected()
        {
            state = enState.DownloadingVersionFile;
            try
            {
                client.DownloadDataAsync(BrokerRes.VersionFileUri());
            }
            catch
            {
                state = enState.ErrorDownloadingVersionFile;
            }
        }

        /// <summary>
        /// Leaving is allowed only if the user answers Yes.
        /// </summary>
        public override bool OnCancelRequest()
        {
            return
                MessageBox.Show(SetupRes.SetupWizard_ConfirmExit, SetupRes.SetupWizard_ConfirmExitTitle,
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        /// <summary>
        /// Progress also fires for the version file, when currentDistributiveFile is still null on
        /// the first pass, so the null check skips those events.
        /// </summary>
        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (currentDistributiveFile != null)
            {
                currentDistributiveFile.Percentage = e.ProgressPercentage;
                currentDistributiveFile.RaisePropertiesChanged();
            }
        }
    }
}
