using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Languish;
using ZalviVex.Pages.Register_pages;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.Create_Comunities;
using ZalviVex.Pages.Timeline_Pages.Update_Comunities;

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
        /// Downloads my pages and groups into CommunitiesListItems and the communities table, as
        /// the walkthrough does.
        /// </summary>
        public async Task<string> GetCommunities()
        {
            var result = await WalkThrough_Page2.GetCommunities();
            UserDialogs.Instance.HideLoading();
            return result;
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
            try
            {
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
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
            try
            {
                CommunitiesListview.SelectedItem = null;
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private async void CommunitiesListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as Communities;
                if (item?.CommunityType == "Pages")
                {
                    // Online, my profile is downloaded first, as my profile page does, so a page
                    // after a new start or a saved edit opens whole.
                    if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                        await LoginUserFunctions.GetSessionProfileData(Settings.User_id, Settings.Session);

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
