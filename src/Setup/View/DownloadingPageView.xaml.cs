/*
 * Code-behind for the downloading page view; it only loads its XAML layout.
 */
namespace Setup.View
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class DownloadingPageView : UserControl
    {
        public DownloadingPageView()
        {
            InitializeComponent();
        }
    }
}
