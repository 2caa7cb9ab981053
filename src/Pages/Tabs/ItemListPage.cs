/*
 * Lists screen titles in a ListView and opens the matching screen on tap. Each title is paired
 * with a factory, the list shows only the titles, and the tap handler looks the title back up,
 * runs its factory and pushes the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using ZalviVex.Languish;
using ZalviVex.Pages.Movies;
using ZalviVex.Pages.Timeline_Pages.DefaultPages;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.Events;
using ZalviVex.Pages.Timeline_Pages.SettingsNavPages;

namespace ZalviVex.Pages.Tabs
{
    /// <summary>
    /// The "More" tab: the app's other screens by title; a tap opens that screen.
    /// </summary>
    public class ItemListPage : ContentPage
    {
        // Each screen is built when its row is tapped, so every tap opens a fresh page.
        private readonly List<KeyValuePair<string, Func<Page>>> Screens = new List<KeyValuePair<string, Func<Page>>>
        {
            new KeyValuePair<string, Func<Page>>(AppResources.Label_My_Profile, () => new MyProfilePage()),
            new KeyValuePair<string, Func<Page>>(AppResources.Label3_Story, () => new Status_Page()),
            new KeyValuePair<string, Func<Page>>(AppResources.Label3_Movies, () => new MoviesPage()),
            new KeyValuePair<string, Func<Page>>(AppResources.Label_Events, () => new Events_Page()),
            new KeyValuePair<string, Func<Page>>(AppResources.Label_Groups, () => new GroupsListPage()),
            new KeyValuePair<string, Func<Page>>(AppResources.Label_Pages, () => new CommunitiesPage()),
            new KeyValuePair<string, Func<Page>>(AppResources.Label_Invite_Friends, () => new InviteFriendsPage()),
            new KeyValuePair<string, Func<Page>>(AppResources.Label_Settings, () => new General_Page()),
        };

        private ListView ScreensListview;

        public ItemListPage()
        {
            ScreensListview = new ListView
            {
                ItemsSource = Screens.Select(screen => screen.Key).ToList(),
            };
            ScreensListview.ItemTapped += ScreensListview_OnItemTapped;
            Content = ScreensListview;
        }

        private async void ScreensListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Clears the highlight so the row does not stay selected after the user returns.
                ScreensListview.SelectedItem = null;
                // The lookup is by title text, so if two entries shared a title the first one
                // would always open.
                var screen = Screens.First(item => item.Key == (string)e.Item);
                await Navigation.PushAsync(screen.Value());
            }
            catch (Exception exception)
            {
                // Failures while building or pushing a screen are dropped, so a failed tap leaves
                // the user on this list.
                exception.ToString();
            }
        }
    }
}
