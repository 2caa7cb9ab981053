/*
 * Code-behind for a content view compiled from XAML; constructing it just loads the layout defined
 * in markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.CustomCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageGriditemTemplate : ContentView
    {
        public ImageGriditemTemplate()
        {
            InitializeComponent();
        }
    }
}
