/*
 * Holds the license page state: Next is enabled only after IsLicenseAccepted is set true, which it
 * is not at construction, and Back is always allowed.
 */
using DataModel;
using Setup.Resources;
using ViewModels;

namespace Setup.ViewModels
{
    public class EULAPageViewModel : SetupPageViewModelBase
    {
        private bool _IsLicenseAccepted;

        public EULAPageViewModel(SetupConfig p_config)
            : base(p_config)
        {
            IsLicenseAccepted = false;
        }

        public override string DisplayName
        {
            get { return SetupRes.PageDisplayName_EULA; }
        }

        internal override bool CanMoveToNextPage()
        {
            return IsLicenseAccepted;
        }

        public override bool CanMoveToPreviousPage()
        {
            return true;
        }

        /// <summary>
        /// Two-way bound flag; its change notification keeps the bound check control in sync.
        /// </summary>
        public bool IsLicenseAccepted
        {
            get { return _IsLicenseAccepted; }
            set
            {
                _IsLicenseAccepted = value;
                RaisePropertyChanged(() => IsLicenseAccepted);
            }
        }
    }
}
