/*
 * Code-behind for the folder selection view; it only loads XAML.
 */
namespace Setup.View
{
    using System.Windows.Controls;

    public partial class SelectFolderView : UserControl
    {
        public SelectFolderView()
        {
            InitializeComponent();
        }


    }
}
