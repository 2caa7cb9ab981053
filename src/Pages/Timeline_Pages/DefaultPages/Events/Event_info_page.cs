using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events
{
    public class Event_info_page : ContentPage
    {
        public Event_info_page(Classes.Events ev)
        {
        }
    }
}
