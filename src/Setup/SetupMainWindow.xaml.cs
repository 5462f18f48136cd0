/*
 * Hosts the setup wizard: the constructor loads the XAML and creates the main view model, which
 * binds itself to this window. The window then closes whenever that model raises RequestClose.
 */
namespace Setup
{
    public partial class SetupMainWindow
    {
        #region Construction

        /// <summary>
        /// Class constructor.
        /// </summary>
        public SetupMainWindow()
        {
            this.InitializeComponent();
            model = new Setup.ViewModels.SetupMainViewModel(this);
            model.RequestClose += OnClose;
        }

        void OnClose(object sender, System.EventArgs e)
        {
            this.Close();
        }


        #endregion // Construction
        #region Fields
        private readonly Setup.ViewModels.SetupMainViewModel model;
        #endregion // Fields
    }
}
