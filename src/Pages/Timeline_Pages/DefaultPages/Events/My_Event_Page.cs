using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events
{
    public class My_Event_Page : ContentPage
    {
        public My_Event_Page()
        {
        }
    }
}
