/*
 * Code-behind for the wizard's main view; it only loads its XAML.
 */
namespace Setup.View
{
    using System.Windows;
    using System.Windows.Controls;


    public partial class SetupMainView : UserControl
    {
        public SetupMainView()
        {
            this.InitializeComponent();
        }
    }
}
