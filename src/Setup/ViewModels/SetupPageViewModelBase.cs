/*
 * Common base for wizard pages. It holds the SetupConfig shared through the constructor, tracks
 * whether the page is current, and defines the hooks a wizard uses: DisplayName, Next and Back
 * availability, OnSelected when shown, OnNextPage and OnCancelRequest. MoveToNextPageEvent lets a
 * page ask to advance by itself. By default Back is disabled, cancel is allowed and the hooks do
 * nothing.
 */
using System;

namespace Setup.ViewModels {


    public abstract class SetupPageViewModelBase : global::ViewModels.Observable {
        private readonly DataModel.SetupConfig _setupConfig;
        private bool _isCurrentPage;
        public abstract string DisplayName { get; }
        internal abstract bool CanMoveToNextPage();

        protected SetupPageViewModelBase(DataModel.SetupConfig p_setupConfig) {
            _setupConfig = p_setupConfig;
        }

        public DataModel.SetupConfig setupConfig {
            get { return _setupConfig; }
        }
        public bool IsCurrentPage {
            get { return _isCurrentPage; }
            set {
                // Notifies only on an actual change.
                if (value == _isCurrentPage) {
                    return;
                }
                _isCurrentPage = value;
                RaisePropertyChanged(() => IsCurrentPage);
            }
        }

        public virtual bool CanMoveToPreviousPage() {
            return false;
        }

        public virtual void OnSelected() {

        }
        public virtual void OnNextPage() {

        }
        public virtual bool OnCancelRequest() {
            return true;
        }

        public event EventHandler MoveToNextPageEvent;
        protected void OnMoveToNextPage() {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot make it null.
            var h = MoveToNextPageEvent;
            if (h != null)
                h(this, EventArgs.Empty);
        }
    }

}
