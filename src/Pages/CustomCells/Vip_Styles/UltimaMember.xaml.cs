/*
 * Xamarin.Forms view whose constructor only builds its content from the paired XAML markup.
 */
using Xamarin.Forms;

namespace ZalviVex.Pages.CustomCells.Vip_Styles
{
    public partial class UltimaMember : ContentView
    {
        public UltimaMember()
        {
            InitializeComponent();
        }
    }
}
