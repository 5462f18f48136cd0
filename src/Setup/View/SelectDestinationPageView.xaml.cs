/*
 * Code-behind for the destination selection page; it only loads its XAML markup, nothing else.
 */
namespace Setup.View
{
    using System.Windows;
    using System.Windows.Controls;

    using Setup.ViewModels;


    public partial class SelectDestinationPageView : UserControl
    {
        public SelectDestinationPageView()
        {
            InitializeComponent();
        }
    }
}
