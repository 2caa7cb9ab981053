using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    public class Create_Story : ContentPage
    {
        public Create_Story()
        {
        }
    }
}
