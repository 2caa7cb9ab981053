/*
 * Lists the user's own events from the collection Events_Page holds and opens an event's details
 * on tap.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class My_Event_Page : ContentPage
    {
        /// <summary>
        /// The signed-in user's own events, as loaded by Events_Page.
        /// </summary>
        public My_Event_Page()
        {
            InitializeComponent();
            // This reads the static list when the page is built, so rows appear only if
            // Events_Page has already filled it.
            ListViewMyEvents.ItemsSource = Events_Page.MyEventsListItems;
        }

        private void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Items that are not Classes.Events are ignored, and PushAsync is not awaited.
                var item = e.Item as Classes.Events;
                if (item != null)
                {
                    Navigation.PushAsync(new Event_info_page(item));
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}
