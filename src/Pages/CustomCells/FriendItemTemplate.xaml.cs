/*
 * Backs a content view compiled from XAML; its constructor only builds the visual tree declared in
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.CustomCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FriendItemTemplate : ContentView
    {
        public FriendItemTemplate()
        {
            InitializeComponent();
        }
    }
}
