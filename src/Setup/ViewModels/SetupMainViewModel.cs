/*
 * Drives the setup wizard as an ordered sequence of page view models that share one SetupConfig.
 * The page list is built lazily on first access, and every page is subscribed so it can advance
 * the wizard itself. The constructor then selects the first page. The Cancel, Previous and Next
 * commands consult the current page before acting. RequestClose is raised when the user cancels
 * with the page's consent or moves past the last page, and the owning window closes in response.
 */
namespace Setup.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq.Expressions;
    using System.Windows.Input;
    using System.Windows.Threading;
    using DataModel;
    using Setup.Command;
    using Setup.ViewModels;
    using global::ViewModels;

    public class SetupMainViewModel : Observable
    {
        #region Construction

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="setupMainWindow">The window that shows the wizard.</param>
        public SetupMainViewModel(SetupMainWindow setupMainWindow)
        {
            window = setupMainWindow;
            // Makes this view model the window's data context, so the window's bindings resolve
            // against these properties.
            window.DataContext = this;
            // The config must exist before Pages is first read below, because CreatePages hands
            // setupConfig to every page.
            _setupConfig = new SetupConfig();

            if (Pages.Count > 0)
            {
                // Assigning through the setter also calls OnSelected on the first page.
                CurrentPage = Pages[0];
            }
        }

        #endregion


        #region Public Commands


        #region CancelCommand

        public ICommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(() => CancelSetup());
                }

                return _cancelCommand;
            }
        }

        private void CancelSetup()
        {
            this._setupConfig = null;
            // The wizard closes only when the current page agrees; with no current page, nothing
            // closes.
            if (this.CurrentPage != null && this.CurrentPage.OnCancelRequest())
            {
                this.OnRequestClose();
            }
        }

        #endregion // CancelCommand

        #region MovePreviousCommand

        public ICommand MovePreviousCommand
        {
            get
            {
                if (_movePreviousCommand == null)
                {
                    _movePreviousCommand = new RelayCommand(
                        () => this.MoveToPreviousPage(),
                        () => this.CanMoveToPreviousPage);
                }

                return _movePreviousCommand;
            }
        }

        bool CanMoveToPreviousPage
        {
            get
            {
                // The first page never offers Back, whatever the page itself reports.
                if (this.CurrentPageIndex == 0)
                {
                    return false;
                }

                return this.CurrentPage != null && this.CurrentPage.CanMoveToPreviousPage();
            }
        }

        void MoveToPreviousPage()
        {
            if (this.CanMoveToPreviousPage)
            {
                this.CurrentPage = this.Pages[this.CurrentPageIndex - 1];
            }
        }

        #endregion // MovePreviousCommand

        #region MoveNextCommand

        public ICommand MoveNextCommand
        {
            get
            {
                if (_moveNextCommand == null)
                {
                    _moveNextCommand = new RelayCommand(() => MoveToNextPage(), () => CanMoveToNextPage);
                }

                return _moveNextCommand;
            }
        }

        bool CanMoveToNextPage
        {
            get
            {
                return CurrentPage != null && CurrentPage.CanMoveToNextPage();
            }
        }

        void MoveToNextPage()
        {
            if (CanMoveToNextPage)
            {
                // The page commits its choices before the switch, so the next page's OnSelected
                // already sees them.
                this.CurrentPage.OnNextPage();
                // With six pages, index 5 equals Count - 1, so Next on the last page closes the
                // wizard instead of advancing.
                if (this.CurrentPageIndex < this.Pages.Count - 1)
                {
                    this.CurrentPage = this.Pages[this.CurrentPageIndex + 1];
                }
                else
                {
                    this.OnRequestClose();
                }
            }
        }

        #endregion // MoveNextCommand

        #endregion // Public Commands
        #region Setup Config

        public SetupConfig setupConfig { get { return _setupConfig; } }
        #endregion

        public SetupPageViewModelBase CurrentPage
        {
            get { return _currentPage; }
            private set
            {
                // Reassigning the same page returns early, so OnSelected is not repeated.
                if (value == _currentPage)
                    return;

                if (_currentPage != null)
                    _currentPage.IsCurrentPage = false;

                _currentPage = value;

                if (_currentPage != null)
                    _currentPage.IsCurrentPage = true;

                this.RaisePropertyChanged(() => this.CurrentPage);
                this.RaisePropertyChanged(() => this.IsOnLastPage);

                // Runs after the notifications, so a page refreshes its data every time it becomes
                // current, including when reached by Back.
                _currentPage.OnSelected();
            }
        }

        public bool IsOnLastPage
        {
            get { return this.CurrentPageIndex == this.Pages.Count - 1; }
        }

        public ReadOnlyCollection<SetupPageViewModelBase> Pages
        {
            get
            {
                if (_pages == null)
                    this.CreatePages();

                return _pages;
            }
        }

        #region Request Close

        public event EventHandler RequestClose;

        #endregion // Request Close

        /// <summary>
        /// The order here is the wizard order, and the indexes used by the move commands refer to
        /// it.
        /// </summary>
        void CreatePages()
        {
            var pages = new List<SetupPageViewModelBase>();

            pages.Add(new WelcomePageViewModel(setupConfig));
            pages.Add(new EULAPageViewModel(setupConfig));
            pages.Add(new DownloadingPageViewModel(setupConfig));
            pages.Add(new SelectDestinationPageViewModel(setupConfig));
            pages.Add(new ProcessInstallPageViewModel(setupConfig));
            pages.Add(new FinishPageViewModel(setupConfig));



            this._pages = new ReadOnlyCollection<SetupPageViewModelBase>(pages);

            foreach (SetupPageViewModelBase p in pages)
            {
                // Lets a page advance on its own, through the same checks as the Next button.
                p.MoveToNextPageEvent += this.OnMoveToNextPage;
            }
        }


        void OnMoveToNextPage(object sender, EventArgs e)
        {
            this.MoveToNextPage();
            // Asks WPF to re-query CanExecute, since this page change may not coincide with input
            // that would make WPF do so on its own.
            CommandManager.InvalidateRequerySuggested();
        }



        private int CurrentPageIndex
        {
            get
            {
                if (this.CurrentPage == null)
                {
                    // Returns -1 when no page is current, which keeps IsOnLastPage false and Back
                    // disabled.
                    return -1;
                }

                return this.Pages.IndexOf(this.CurrentPage);
            }
        }

        protected void OnRequestClose()
        {
            // Copies the handler first, so a subscriber removed in the meantime cannot cause a
            // call on null.
            var handler = this.RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #region Private Data Members

        RelayCommand _cancelCommand;

        SetupConfig _setupConfig;

        SetupPageViewModelBase _currentPage;

        RelayCommand _moveNextCommand;
        RelayCommand _movePreviousCommand;

        ReadOnlyCollection<SetupPageViewModelBase> _pages;
        #endregion // Private Data Members
        #region Fields

        private readonly Setup.SetupMainWindow window;
        #endregion // Fields
    }

}
