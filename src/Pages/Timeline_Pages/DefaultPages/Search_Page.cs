using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    public class Search_Page : ContentPage
    {
        public Search_Page()
        {
        }
    }
}
