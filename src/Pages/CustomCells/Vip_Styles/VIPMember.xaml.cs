/*
 * Xamarin.Forms view with no logic beyond building its content from the paired XAML markup.
 */
using Xamarin.Forms;

namespace ZalviVex.Pages.CustomCells.Vip_Styles
{
    public partial class VIPMember : ContentView
    {
        public VIPMember()
        {
            InitializeComponent();
        }
    }
}
