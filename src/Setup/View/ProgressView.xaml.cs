/*
 * Code-behind for the progress view; it only loads its XAML layout.
 */
namespace Setup.View
{
    using System.Windows.Controls;

    using Setup.ViewModels;


    public partial class ProgressView : UserControl
    {
        public ProgressView()
        {
            InitializeComponent();
        }
    }
}
