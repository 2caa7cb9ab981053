/*
 * Searches the user's groups as the search text changes and opens a tapped group. Each keystroke
 * runs a new query, and the list shows only the latest result.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalviVex.Classes;
using ZalviVex.SQLite;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Search_Page : ContentPage
    {
        public Search_Page()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        private void SearchBarGroups_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Searches the user's groups kept in the communities table by name.
                using (CommunitiesFunction sqlEntry = new CommunitiesFunction())
                {
                    // A fresh CommunitiesFunction is created for every text change and disposed by
                    // the using block right after its query.
                    SearchListview.ItemsSource = sqlEntry.GetGroupSearchList(SearchBarGroups.Text);
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void SearchListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing the selection drops the highlight; taps are handled separately in
                // OnItemTapped.
                SearchListview.SelectedItem = null;
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void SearchListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Items that are not Communities are ignored, and PushAsync is not awaited, so the
                // handler returns before the page shows.
                var item = e.Item as Communities;
                if (item != null)
                {
                    // Every result opens with the "Joined" argument, whatever the group.
                    Navigation.PushAsync(new SocialGroup(item.CommunityID, "Joined"));
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
