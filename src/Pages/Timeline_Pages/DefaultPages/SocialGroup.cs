using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Pages.Timeline_Pages.Update_Comunities;
using ZalviVex.SQLite;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialGroup : ContentPage
    {
        private readonly string GroupId;
        private Profile.Group GroupData;

        public SocialGroup(string groupId, string status)
        {
            try
            {
                InitializeComponent();
                GroupId = groupId;

                // Only the owner may edit the group; the item shows once the group is known.
                ToolbarItems.Remove(EditGroup);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Online, the signed-in user's profile is downloaded first, as my profile does, so a group
        /// after a new start or a saved edit shows whole; offline the page shows what it has.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                LoadGroup();
            else
                ShowGroup();
        }

        private async void LoadGroup()
        {
            await LoginUserFunctions.GetSessionProfileData(Settings.User_id, Settings.Session);
            ShowGroup();
        }

        private void ShowGroup()
        {
            try
            {
                // The signed-in user's groups, then the viewed user's, hold the whole group; a
                // group found only in the communities table shows what the table keeps (name,
                // category, avatar).
                GroupData = Profile.GroupList.FirstOrDefault(a => a.G_id == GroupId) ?? Profile.GroupUserList.FirstOrDefault(a => a.G_id == GroupId);
                if (GroupData == null)
                {
                    using (CommunitiesFunction sqlEntry = new CommunitiesFunction())
                    {
                        var item = sqlEntry.GetGroupsCacheList().FirstOrDefault(a => a.CommunityID == GroupId);
                        if (item != null)
                        {
                            GroupData = new Profile.Group
                            {
                                G_id = item.CommunityID,
                                G_group_name = item.CommunityName,
                                G_category = item.CommunityTypeLabel,
                                G_category_id = item.CommunityTypeID,
                                G_avatar = item.ImageUrlString
                            };
                        }
                    }
                }

                BindingContext = GroupData;

                ToolbarItems.Remove(EditGroup);
                if (GroupData != null && GroupData.G_user_id == Settings.User_id)
                {
                    ToolbarItems.Add(EditGroup);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        private void EditGroup_OnClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new Update_Groups_Pages(new ObservableCollection<Profile.Group> { GroupData }));
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
