using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Tabs
{
    public class TrendingPage : ContentPage
    {
        public TrendingPage()
        {
        }
    }
}
