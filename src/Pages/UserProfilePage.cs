using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Languish;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.UsersPages;

namespace ZalviVex.Pages
{
    /// <summary>
    /// Another user's profile: cover, avatar, name, about and counts from get_user_data, and that
    /// user's followers, groups and liked pages (Profile.FollowerUserList, GroupUserList and
    /// Liked_PagesUserList), each with a "see all" list. The toolbar opens the report page.
    /// </summary>
    public class UserProfilePage : ProfilePageBase
    {
        private readonly string UserId;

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
            ToolbarItems.Add(new ToolbarItem
            {
                Text = AppResources.Label_Report,
                Order = ToolbarItemOrder.Secondary,
                Command = new Command(async () => await Navigation.PushAsync(new ReportPage(UserId)))
            });

            // The see-all page gets a copy of the list: opening another user's profile from it
            // refills the shared lists, and the page should keep showing this user's.
            BuildProfile(Profile.FollowerUserList, Profile.GroupUserList, Profile.Liked_PagesUserList,
                () => new SeeAll_CommunitiesUsers_Page(new ObservableCollection<Profile.Follower>(Profile.FollowerUserList), null, null, null),
                () => new SeeAll_CommunitiesUsers_Page(null, new ObservableCollection<Profile.Group>(Profile.GroupUserList), null, null),
                () => new SeeAll_CommunitiesUsers_Page(null, null, new ObservableCollection<Profile.Liked_Pages>(Profile.Liked_PagesUserList), null));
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
                NameLabel.Text = FullName(jsonObj["first_name"].ToString(), jsonObj["last_name"].ToString(), jsonObj["name"].ToString());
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
