/*
 * Final wizard page with a fixed title, whose Next and Back are both always allowed.
 */
using DataModel;
using Setup.Resources;

namespace Setup.ViewModels
{
    public class FinishPageViewModel : SetupPageViewModelBase
    {
        public FinishPageViewModel(SetupConfig p_config) : base(p_config)
        {
        }

        public override string DisplayName
        {
            get { return SetupRes.PageDisplayName_Finish; }
        }

        internal override bool CanMoveToNextPage()
        {
            return true;
        }

        public override bool CanMoveToPreviousPage()
        {
            return true;
        }
    }
}
