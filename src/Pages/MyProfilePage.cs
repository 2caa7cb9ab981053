using System;
using System.Collections;
using System.Collections.ObjectModel;
using FFImageLoading.Forms;
using Xamarin.Forms;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Languish;
using ZalviVex.Pages.CustomCells;
using ZalviVex.Pages.Timeline_Pages;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.UsersPages;
using ZalviVex.SQLite;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;

namespace ZalviVex.Pages
{
    /// <summary>
    /// The signed-in user's profile as LoginUserFunctions.GetSessionProfileData leaves it: name,
    /// avatar and cover from Settings, about and counts from the stored profile row, and the
    /// previews of followers, groups and liked pages, each with a "see all" list. The toolbar
    /// opens the profile update page.
    /// </summary>
    public class MyProfilePage : ContentPage
    {
        // Previews filled by GetSessionProfileData (first 11 followers, 6 groups, 6 pages).
        public static ObservableCollection<Profile.Follower> Follower_ListItems = new ObservableCollection<Profile.Follower>();
        public static ObservableCollection<Profile.Group> Group_ListItems = new ObservableCollection<Profile.Group>();
        public static ObservableCollection<Profile.Liked_Pages> Liked_Pages_ListItems = new ObservableCollection<Profile.Liked_Pages>();

        private CachedImage CoverImage, AvatarImage;
        private Label NameLabel, AboutLabel, CountsLabel;
        private Button FollowersSeeAll, GroupsSeeAll, PagesSeeAll;

        public MyProfilePage()
        {
            InitializeComponent();

            try
            {
                // The previews are static and empty after a fresh start of the app, so the
                // profile is downloaded again whenever the page opens online.
                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                    RefreshMyProfile();
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// The header is read each time the page shows, so it follows a profile update.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadMyProfile();
        }

        private void InitializeComponent()
        {
            Title = AppResources.Label_My_Profile;
            BackgroundColor = Color.White;

            ToolbarItems.Add(new ToolbarItem
            {
                Text = AppResources.Label3_Update_My_Profile,
                Command = new Command(async () => await Navigation.PushAsync(new Update_MyProfile_Page()))
            });

            CoverImage = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 150, LoadingPlaceholder = "ImagePlacholder.jpg" };
            AvatarImage = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 90, WidthRequest = 90, HorizontalOptions = LayoutOptions.Center, TranslationY = -45, LoadingPlaceholder = "UserPlaceholder.png" };
            NameLabel = new Label { FontSize = 18, FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#444444"), HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, -40, 0, 0) };
            AboutLabel = new Label { FontSize = 14, TextColor = Color.FromHex("#888888"), HorizontalOptions = LayoutOptions.Center };
            CountsLabel = new Label { FontSize = 13, TextColor = Color.FromHex("#444444"), HorizontalOptions = LayoutOptions.Center };

            var followers = CreateItems(Follower_ListItems, new DataTemplate(typeof(Contact_DataUsers_Template)), StackOrientation.Horizontal);
            var groups = CreateItems(Group_ListItems, CreateTextTemplate("G_group_name"), StackOrientation.Vertical);
            var pages = CreateItems(Liked_Pages_ListItems, CreateTextTemplate("P_page_name"), StackOrientation.Vertical);

            // "See all" shows the full lists, not the capped previews.
            FollowersSeeAll = CreateSeeAll(() => new SeeAll_CommunitiesUsers_Page(Profile.FollowerList, null, null, null));
            GroupsSeeAll = CreateSeeAll(() => new SeeAll_CommunitiesUsers_Page(null, Profile.GroupList, null, null));
            PagesSeeAll = CreateSeeAll(() => new SeeAll_CommunitiesUsers_Page(null, null, Profile.Liked_PagesList, null));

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

        private async void RefreshMyProfile()
        {
            await LoginUserFunctions.GetSessionProfileData(Settings.User_id, Settings.Session);
            LoadMyProfile();
        }

        /// <summary>
        /// Name and pictures come from Settings, about and counts from the stored profile row; a
        /// profile not downloaded yet leaves them empty.
        /// </summary>
        private void LoadMyProfile()
        {
            try
            {
                NameLabel.Text = Settings.UserFullName;
                CoverImage.Source = Settings.Coverimage;
                AvatarImage.Source = Settings.Avatarimage;

                using (var profileFunctions = new LoginUserProfileFunctions())
                {
                    var profile = profileFunctions.GetProfileCredentialsById(Settings.User_id);
                    if (profile == null)
                        return;

                    AboutLabel.Text = Functions.StringNullRemover(Functions.DecodeString(profile.about));
                    CountsLabel.Text = AppResources.Label_Following + " " + profile.following_number + "   " + AppResources.Label_Followers + " " + profile.followers_number;
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
    }
}
