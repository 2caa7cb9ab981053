using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Languish;
using ZalviVex.Pages.CustomCells;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.UsersPages;

namespace ZalviVex.Pages
{
    /// <summary>
    /// Another user's profile: cover, avatar, name, about and counts from get_user_data, and that
    /// user's followers, groups and liked pages (Profile.FollowerUserList, GroupUserList and
    /// Liked_PagesUserList), each with a "see all" list. The toolbar opens the report page.
    /// </summary>
    public class UserProfilePage : ContentPage
    {
        private readonly string UserId;
        private CachedImage CoverImage, AvatarImage;
        private Label NameLabel, AboutLabel, CountsLabel;
        private Button FollowersSeeAll, GroupsSeeAll, PagesSeeAll;

        public UserProfilePage(string userId, string source)
        {
            UserId = userId;
            InitializeComponent();
        }

        /// <summary>
        /// The viewed user's lists are static and shared by every open profile, so the data is
        /// loaded each time the page shows, also when coming back from another user's profile.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadUserProfile();
        }

        private void InitializeComponent()
        {
            BackgroundColor = Color.White;

            ToolbarItems.Add(new ToolbarItem
            {
                Text = AppResources.Label_Report,
                Order = ToolbarItemOrder.Secondary,
                Command = new Command(async () => await Navigation.PushAsync(new ReportPage(UserId)))
            });

            CoverImage = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 150, LoadingPlaceholder = "ImagePlacholder.jpg" };
            AvatarImage = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 90, WidthRequest = 90, HorizontalOptions = LayoutOptions.Center, TranslationY = -45, LoadingPlaceholder = "UserPlaceholder.png" };
            NameLabel = new Label { FontSize = 18, FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#444444"), HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, -40, 0, 0) };
            AboutLabel = new Label { FontSize = 14, TextColor = Color.FromHex("#888888"), HorizontalOptions = LayoutOptions.Center };
            CountsLabel = new Label { FontSize = 13, TextColor = Color.FromHex("#444444"), HorizontalOptions = LayoutOptions.Center };

            var followers = CreateItems(Profile.FollowerUserList, new DataTemplate(typeof(Contact_DataUsers_Template)), StackOrientation.Horizontal);
            var groups = CreateItems(Profile.GroupUserList, CreateTextTemplate("G_group_name"), StackOrientation.Vertical);
            var pages = CreateItems(Profile.Liked_PagesUserList, CreateTextTemplate("P_page_name"), StackOrientation.Vertical);

            FollowersSeeAll = CreateSeeAll(() => new SeeAll_CommunitiesUsers_Page(new ObservableCollection<Profile.Follower>(Profile.FollowerUserList), null, null, null));
            GroupsSeeAll = CreateSeeAll(() => new SeeAll_CommunitiesUsers_Page(null, new ObservableCollection<Profile.Group>(Profile.GroupUserList), null, null));
            PagesSeeAll = CreateSeeAll(() => new SeeAll_CommunitiesUsers_Page(null, null, new ObservableCollection<Profile.Liked_Pages>(Profile.Liked_PagesUserList), null));

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        CoverImage, AvatarImage, NameLabel, AboutLabel, CountsLabel,
                        CreateHeader(AppResources.Label_Followers, FollowersSeeAll),
                        new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = followers },
                        CreateHeader(AppResources.Label_Groups, GroupsSeeAll),
                        groups,
                        CreateHeader(AppResources.Label_Pages, PagesSeeAll),
                        pages
                    }
                }
            };
        }

        /// <summary>
        /// The see-all page gets a copy of the list: opening another user's profile from it
        /// refills the shared lists, and the page should keep showing this user's.
        /// </summary>
        private Button CreateSeeAll(Func<Page> seeAll)
        {
            var button = new Button { Text = AppResources.Label_See_All, FontSize = 12, HorizontalOptions = LayoutOptions.EndAndExpand };
            button.Clicked += async (sender, e) => await Navigation.PushAsync(seeAll());
            return button;
        }

        private static StackLayout CreateHeader(string text, Button button)
        {
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 10, 10, 0),
                Children =
                {
                    new Label { Text = text, FontSize = 15, FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#444444"), VerticalOptions = LayoutOptions.Center },
                    button
                }
            };
        }

        private static StackLayout CreateItems(IEnumerable list, DataTemplate template, StackOrientation orientation)
        {
            var layout = new StackLayout { Orientation = orientation, Margin = new Thickness(10, 0, 10, 0) };
            BindableLayout.SetItemTemplate(layout, template);
            BindableLayout.SetItemsSource(layout, list);
            return layout;
        }

        private static DataTemplate CreateTextTemplate(string path)
        {
            return new DataTemplate(() =>
            {
                var label = new Label { FontSize = 14, TextColor = Color.FromHex("#444444"), Margin = new Thickness(0, 3, 0, 3) };
                label.SetBinding(Label.TextProperty, path);
                return label;
            });
        }

        /// <summary>
        /// Fills the lists through LoginUserFunctions (viewed-user mode) and the header from the
        /// same reply. A failed load leaves the page as it is.
        /// </summary>
        private async void LoadUserProfile()
        {
            try
            {
                var content = await LoginUserFunctions.GetSessionProfileData(UserId, Settings.Session, true);

                var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                if (json["api_status"].ToString() != "200")
                    return;

                JObject jsonObj = JObject.FromObject(json["user_data"]);
                var first_name = jsonObj["first_name"].ToString();
                var last_name = jsonObj["last_name"].ToString();

                // The same naming rule as the signed-in user's name.
                if (string.IsNullOrEmpty(first_name) && string.IsNullOrEmpty(last_name))
                    NameLabel.Text = jsonObj["name"].ToString();
                else
                    NameLabel.Text = first_name + " " + last_name;

                Title = NameLabel.Text;
                AboutLabel.Text = Functions.StringNullRemover(Functions.DecodeString(jsonObj["about"].ToString()));
                CountsLabel.Text = AppResources.Label_Following + " " + jsonObj["following_number"] + "   " + AppResources.Label_Followers + " " + jsonObj["followers_number"];
                CoverImage.Source = new UriImageSource { Uri = new Uri(jsonObj["cover"].ToString()) };
                AvatarImage.Source = new UriImageSource { Uri = new Uri(jsonObj["avatar"].ToString()) };
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
    }
}
