using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    public class CommunitiesPage : ContentPage
    {
        public static ObservableCollection<Communities> CommunitiesListItems = new ObservableCollection<Communities>();
        public CommunitiesPage()
        {
        }
    }
}
