/*
 * Code-behind for a content view compiled from XAML, holding no logic beyond loading its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace ZalviVex.Pages.CustomCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommentItemTemplate : ContentView
    {
        public CommentItemTemplate()
        {
            InitializeComponent();
        }
        

    }
}
