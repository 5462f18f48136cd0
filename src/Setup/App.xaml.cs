namespace Setup
{
    using System.Windows;

    using DataModel;

    using Setup.ViewModels;

    public partial class App : Application
    {
        #region Construction
        /// <summary>
        /// Class constructor
        /// </summary>
        public App()
        {
        }
        #endregion // Construction
    }
}
