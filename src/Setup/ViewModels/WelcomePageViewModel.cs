/*
 * First wizard page: it shows a title from the resources and holds no state of its own.
 */
namespace Setup.ViewModels
{
    using DataModel;

    using Setup.Resources;

    public class WelcomePageViewModel : SetupPageViewModelBase
    {
        #region Construction

        public WelcomePageViewModel(SetupConfig p_config)
            : base(p_config)
        {
            
        }
        #endregion


        #region DisplayName
        public override string DisplayName
        {
            get
            {
                return SetupRes.PageDisplayName_Welcome;
            }
        }
        #endregion

        /// <summary>
        /// Next is always enabled, so the user can continue without any input.
        /// </summary>
        internal override bool CanMoveToNextPage()
        {
            return true;
        }
    }
}
