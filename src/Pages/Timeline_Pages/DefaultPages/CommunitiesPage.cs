using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using ZalviVex.Classes;
using ZalviVex.Languish;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.Create_Comunities;
using ZalviVex.Pages.Timeline_Pages.Update_Comunities;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommunitiesPage : ContentPage
    {
        /// <summary>
        /// My pages and groups. Static: the walkthrough fills it, Create_Pages_Page adds to it.
        /// </summary>
        public static ObservableCollection<Communities> CommunitiesListItems = new ObservableCollection<Communities>();

        public CommunitiesPage()
        {
            try
            {
                InitializeComponent();

                CommunitiesListview.ItemsSource = CommunitiesListItems;

                // The walkthrough downloads the list once per process; when it has not, this page does.
                if (CommunitiesListItems.Count == 0)
                {
                    if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                    {
                        UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.Gradient);
                        GetCommunities().ConfigureAwait(false);
                    }
                    else
                    {
                        UserDialogs.Instance.ShowError(AppResources.Label_CheckYourInternetConnection, 2000);
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Downloads my pages ("mypage") and groups ("mygroups") into CommunitiesListItems and the
        /// communities table, in the walkthrough's row shapes.
        /// </summary>
        public async Task<string> GetCommunities()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", Settings.User_id),
                        new KeyValuePair<string, string>("user_profile_id", Settings.User_id),
                        new KeyValuePair<string, string>("s", Settings.Session)
                    });
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=get_my_community", formContent);
                    response.EnsureSuccessStatusCode();
                    var result = await response.Content.ReadAsStringAsync();
                    var api_status = JsonConvert.DeserializeObject<Dictionary<string, object>>(result)["api_status"].ToString();
                    if (api_status == "200")
                    {
                        using (CommunitiesFunction db = new CommunitiesFunction())
                        {
                            foreach (var item in JArray.Parse(JObject.Parse(result).SelectToken("mypage").ToString()))
                                AddCommunity(db, item["page_id"].ToString(), item["page_name"].ToString(), item["avatar"].ToString(), "Pages", item["category"].ToString(), item["page_category"].ToString(), item["url"].ToString());

                            foreach (var item in JArray.Parse(JObject.Parse(result).SelectToken("mygroups").ToString()))
                                AddCommunity(db, item["id"].ToString(), item["group_name"].ToString(), item["avatar"].ToString(), "Groups", item["category"].ToString(), item["category_id"].ToString(), item["url"].ToString());
                        }
                    }
                    else if (api_status == "400")
                    {
                        result = AppResources.Label_Error;
                    }

                    UserDialogs.Instance.HideLoading();
                    return result;
                }
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError(AppResources.Label_Connection_Lost, 2000);
                return AppResources.Label_Error;
            }
        }

        private static void AddCommunity(CommunitiesFunction db, string id, string name, string avatar, string type, string label, string typeId, string url)
        {
            if (CommunitiesListItems.FirstOrDefault(a => a.CommunityID == id && a.CommunityType == type) == null)
            {
                CommunitiesListItems.Add(new Communities
                {
                    CommunityID = id,
                    CommunityName = name,
                    CommunityType = type,
                    CommunityPicture = new UriImageSource { Uri = new Uri(avatar) },
                    CommunityTypeLabel = label,
                    CommunityTypeID = typeId,
                    ImageUrlString = avatar,
                });
            }

            db.InsertCommunities(new CommunitiesDB
            {
                CommunityID = id,
                CommunityName = name,
                CommunityPicture = avatar,
                CommunityType = type,
                CommunityTypeLabel = label,
                CommunityTypeID = typeId,
                CommunityUrl = url,
            });
        }

        private void CommunitiesPage_OnAppearing(object sender, EventArgs e)
        {
            try
            {
                // Create_Pages_Page sets this flag after a page is created; the list is reloaded once.
                if (Create_Pages_Page.CreatePages)
                {
                    CommunitiesListview.ItemsSource = null;
                    CommunitiesListview.ItemsSource = CommunitiesListItems;
                    Create_Pages_Page.CreatePages = false;
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void CommunitiesPage_OnDisappearing(object sender, EventArgs e)
        {
            UserDialogs.Instance.HideLoading();
        }

        private void CreatePage_OnClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new Create_Pages_Page());
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void CommunitiesListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            CommunitiesListview.SelectedItem = null;
        }

        private void CommunitiesListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as Communities;
                if (item?.CommunityType == "Pages")
                {
                    // My page as get_user_data gave it, or as much of it as the row holds.
                    var page = Profile.Liked_PagesList.FirstOrDefault(a => a.P_page_id == item.CommunityID) ?? new Profile.Liked_Pages
                    {
                        P_page_id = item.CommunityID,
                        P_page_name = item.CommunityName,
                        P_page_category = item.CommunityTypeID,
                        P_category = item.CommunityTypeLabel
                    };
                    Navigation.PushAsync(new Update_Pages_Page(new ObservableCollection<Profile.Liked_Pages> { page }));
                }
                else if (item?.CommunityType == "Groups")
                {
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
