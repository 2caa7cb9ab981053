using System;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Dependencies;
using ZalviVex.Languish;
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
    /// avatar, cover, about and counts from the stored profile row, and the
    /// previews of followers, groups and liked pages, each with a "see all" list. The toolbar
    /// opens the profile update page.
    /// </summary>
    public class MyProfilePage : ProfilePageBase
    {
        // Previews filled by GetSessionProfileData (first 11 followers, 6 groups, 6 pages).
        public static ObservableCollection<Profile.Follower> Follower_ListItems = new ObservableCollection<Profile.Follower>();
        public static ObservableCollection<Profile.Group> Group_ListItems = new ObservableCollection<Profile.Group>();
        public static ObservableCollection<Profile.Liked_Pages> Liked_Pages_ListItems = new ObservableCollection<Profile.Liked_Pages>();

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

            ToolbarItems.Add(new ToolbarItem
            {
                Text = AppResources.Label3_Update_My_Profile,
                Command = new Command(async () => await Navigation.PushAsync(new Update_MyProfile_Page()))
            });

            // "See all" shows the full lists, not the capped previews.
            BuildProfile(Follower_ListItems, Group_ListItems, Liked_Pages_ListItems,
                () => new SeeAll_CommunitiesUsers_Page(Profile.FollowerList, null, null, null),
                () => new SeeAll_CommunitiesUsers_Page(null, Profile.GroupList, null, null),
                () => new SeeAll_CommunitiesUsers_Page(null, null, Profile.Liked_PagesList, null));
        }

        private async void RefreshMyProfile()
        {
            await LoginUserFunctions.GetSessionProfileData(Settings.User_id, Settings.Session);
            LoadMyProfile();
        }

        /// <summary>
        /// Name, pictures, about and counts come from the stored profile row, so they show offline
        /// too; a profile not downloaded yet leaves them empty.
        /// </summary>
        private void LoadMyProfile()
        {
            try
            {
                using (var profileFunctions = new LoginUserProfileFunctions())
                {
                    var profile = profileFunctions.GetProfileCredentialsById(Settings.User_id);
                    if (profile == null)
                        return;

                    NameLabel.Text = FullName(profile.first_name, profile.last_name, profile.name);
                    AboutLabel.Text = Functions.StringNullRemover(Functions.DecodeString(profile.about));
                    CountsLabel.Text = AppResources.Label_Following + " " + profile.following_number + "   " + AppResources.Label_Followers + " " + profile.followers_number;
                    CoverImage.Source = Picture(profile.cover);
                    AvatarImage.Source = Picture(profile.avatar);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// The picture as the profile download kept it on the phone, else from its URL.
        /// </summary>
        private static ImageSource Picture(string url)
        {
            var file = DependencyService.Get<IPicture>().GetPictureFromDisk(url, Settings.User_id);
            return file == "File Dont Exists" ? new UriImageSource { Uri = new Uri(url) } : (ImageSource)file;
        }
    }
}
