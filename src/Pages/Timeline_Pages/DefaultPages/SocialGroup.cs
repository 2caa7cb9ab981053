using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalviVex.Classes;
using ZalviVex.Pages.Timeline_Pages.Update_Comunities;
using ZalviVex.SQLite;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialGroup : ContentPage
    {
        private Profile.Group GroupData;

        public SocialGroup(string groupId, string status)
        {
            try
            {
                InitializeComponent();

                // The signed-in user's groups hold the whole group; a group found only in the
                // communities table shows what the table keeps (name, category, avatar).
                GroupData = Profile.GroupList.FirstOrDefault(a => a.G_id == groupId);
                if (GroupData == null)
                {
                    using (CommunitiesFunction sqlEntry = new CommunitiesFunction())
                    {
                        var item = sqlEntry.GetGroupsCacheList().FirstOrDefault(a => a.CommunityID == groupId);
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

                // Only the owner may edit the group.
                if (GroupData == null || GroupData.G_user_id != Settings.User_id)
                {
                    ToolbarItems.Remove(EditGroup);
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
