using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages
{
    public class ImageCommentPage : ContentPage
    {
        public ImageCommentPage(Albums album)
        {
        }
    }
}
