using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Tabs
{
    public class NotificationsPage : ContentPage
    {
        public NotificationsPage()
        {
        }
    }
}
