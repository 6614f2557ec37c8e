/*
 * Builds the tabbed page from its paired XAML markup by calling InitializeComponent.
 */
using Xamarin.Forms;

namespace SMTSApp
{
    public partial class TabsPage : TabbedPage
    {
        public TabsPage()
        {
            InitializeComponent();
        }
    }
}
