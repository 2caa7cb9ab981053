/*
 * Shows one of four caller-supplied collections on a single page: contacts, groups, liked pages or
 * album photos. The constructor checks the arguments in that order and displays only the first
 * non-null one, hiding the other views and setting the title, so any later arguments are ignored.
 * Albums are laid out as tiles split across two stack columns rather than a list view, and all
 * tiles share one tap handler that opens the photo's comment page. Taps on contact and group rows
 * push a profile or group page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZalviVex.Classes;
using static ZalviVex.Classes.Profile;
using ZalviVex.Pages.CustomCells;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.UsersPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeeAll_CommunitiesUsers_Page : ContentPage
    {
        /// <summary>
        /// The constructor replaces these by reference with the caller's collections, so items the
        /// caller later adds to an ObservableCollection also appear in the bound list view.
        /// </summary>
        private ObservableCollection<Follower> ContactsUsersList = new ObservableCollection<Follower>();
        private ObservableCollection<Group> GroupUsersList = new ObservableCollection<Group>();
        private ObservableCollection<Liked_Pages> Liked_PagesUsersList = new ObservableCollection<Liked_Pages>();

        private List<Albums> AlbumUsersList = new List<Albums>();

        public SeeAll_CommunitiesUsers_Page(ObservableCollection<Follower> ContactsList,
            ObservableCollection<Group> GroupList, ObservableCollection<Liked_Pages> Liked_PagesList,List<Albums> AlbumList)
        {
            try
            {
                InitializeComponent();

                // These clears run before any argument is assigned, so they empty only the page's
                // own fresh collections and the two album columns, never the caller's lists.
                ContactsUsersList.Clear();
                GroupUsersList.Clear();
                AlbumUsersList.Clear();
                LeftColumn.Children.Clear();
                RightColumn.Children.Clear();

                // If all four arguments are null, no branch runs: the title stays unset and
                // visibility stays as the markup defines it.
                if (ContactsList != null)
                {
                    ContactsUsersList = ContactsList;
                    ContactsListview.ItemsSource = ContactsUsersList;

                    ContactsListview.IsVisible = true;
                    PagesListview.IsVisible = false;
                    GroupListview.IsVisible = false;
                    ShowDataImgGrid.IsVisible = false;

                    Title = "All Contacts";
                }
                else if (GroupList != null)
                {
                    GroupUsersList = GroupList;
                    GroupListview.ItemsSource = GroupUsersList;
                    GroupListview.IsVisible = true;
                    ContactsListview.IsVisible = false;
                    PagesListview.IsVisible = false;
                    ShowDataImgGrid.IsVisible = false;

                    Title = "All Groups";
                }
                else if (Liked_PagesList != null)
                {
                    Liked_PagesUsersList = Liked_PagesList;
                    PagesListview.ItemsSource = Liked_PagesUsersList;

                    PagesListview.IsVisible = true;
                    ContactsListview.IsVisible = false;
                    GroupListview.IsVisible = false;
                    ShowDataImgGrid.IsVisible = false;

                    Title = "All Pages";
                }
                else if (AlbumList != null)
                {
                    // Albums bypass ItemsSource; the tiles are built in code and added straight
                    // into the two columns.
                    AlbumUsersList = AlbumList;

                    //Load Data
                    PopulateAlbumLists(AlbumUsersList);
                    ShowDataImgGrid.IsVisible = true;
                    GroupListview.IsVisible = false;
                    ContactsListview.IsVisible = false;
                    PagesListview.IsVisible = false;

                    Title = "All Photos";
                }
            }
            catch (Exception e)
            {
                // Any exception is caught and its text discarded, so the page still opens with
                // whatever was set before the failure.
                e.ToString();
            }
        }

        private void PopulateAlbumLists(List<Albums> AlbumsList)
        {
            try
            {
                // The thumbnail size is written onto each album before its tile is bound, so the
                // template's bindings read it on first layout.
                var thmbAlbum = "128";  // 128 or 512 size thumbnails

                int countLeftAlbum = 0;

                // Select Layout 
                StackLayout currentColAlbum = LeftColumn;

                // One recognizer serves every tile; the handler tells the tiles apart through the
                // sender, which is the tapped tile.
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.Tapped += OnAlbumTapped;

                for (int i = 0; i < AlbumsList.Count; i++)
                {
                    var itemAlbum = new ImageGriditemTemplate();

                    // Even indices go left and odd go right, alternating the columns; with 5
                    // albums, indices 0, 2 and 4 go left (countLeftAlbum ends at 3) and 1 and 3 go
                    // right.
                    if (i % 2 == 0)
                    {
                        currentColAlbum = LeftColumn; countLeftAlbum++;
                    }
                    else
                    {
                        currentColAlbum = RightColumn;
                    }
                    // This changes the caller's album objects themselves, not copies.
                    AlbumsList[i].ThumbnailHeight = thmbAlbum; // 128 or 512 size thumbnails 

                    itemAlbum.BindingContext = AlbumsList[i];


                    itemAlbum.GestureRecognizers.Add(tapGestureRecognizer);
                    // Add files to specified layout 
                    currentColAlbum.Children.Add(itemAlbum);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }

        }

        private async void OnAlbumTapped(object sender, EventArgs e)
        {
            try
            {
                // The cast throws for any sender that is not a tile, and the catch below absorbs
                // it; a tile with no Albums context just returns.
                var cell = (ImageGriditemTemplate)sender;
                var album = cell?.BindingContext as Albums;
                if (album == null) return;

                // The album is passed both to the constructor and as the new page's binding
                // context.
                await Navigation.PushAsync(new ImageCommentPage(album) { BindingContext = album });
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void ContactsListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing the selection removes the row highlight; the resulting null-selection
                // event sets null again, which changes nothing, so it does not loop.
                ContactsListview.SelectedItem = null;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Navigation hangs on ItemTapped, which fires on every tap, so the selection clearing
        /// above does not stop repeat taps on the same row.
        /// </summary>
        private async void ContactsListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as Follower;
                if (item == null) return;

                await Navigation.PushAsync(new UserProfilePage(item.F_user_id,"FriendList"));
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Tapping or selecting a liked-page row performs no action on this page.
        /// </summary>
        private void PagesListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {

        }

        private void PagesListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
        }

        /// <summary>
        /// Same highlight clearing as for contacts.
        /// </summary>
        private void GroupListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                GroupListview.SelectedItem = null;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private async void GroupListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as Group;
                if (item == null) return;

                // The "Joined" argument is passed with every group, regardless of which group was
                // tapped.
                await Navigation.PushAsync(new SocialGroup(item.G_id, "Joined"));
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
}
