/*
 * Shows the signed-in user's groups in a Xamarin.Forms page. It fills one list from a local SQLite
 * cache and a second list with a single fixed "create group" row. When the cache is empty and the
 * device is online, GetCommunities posts the stored user id and session to the site's API. It
 * merges each returned group into the static GroupsListItems collection, writes it to the cache
 * and rebinds the list to that collection. Search handlers swap the list source for cached search
 * results, and tap handlers push either a group page or the creation page. The loading dialog
 * shown before a fetch is hidden by GetCommunities itself or when the page disappears.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalviVex.Classes;
using ZalviVex.Dependencies;
using ZalviVex.Languish;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.Create_Comunities;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using XLabs.Ioc;
using XLabs.Platform.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Settings = ZalviVex.Settings;
using ToolbarItem = Xamarin.Forms.ToolbarItem;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class GroupsListPage : ContentPage
    {
        /// <summary>
        /// Static, so groups gathered by GetCommunities persist across every instance of this page
        /// for the app session; the merge step matches on CommunityID so a repeat fetch updates
        /// entries instead of duplicating them.
        /// </summary>
        public static ObservableCollection<Communities> GroupsListItems = new ObservableCollection<Communities>();
        /// <summary>
        /// Static list bound to AddCommunitiesListview; because it outlives the page, the
        /// constructor checks for the create row before adding it, so reopening the page still
        /// shows exactly one.
        /// </summary>
        public static ObservableCollection<Communities> AddGroupsListItems = new ObservableCollection<Communities>();
        public GroupsListPage()
        {
            try
            {
                InitializeComponent();
                if (Device.OS == TargetPlatform.iOS)
                {
                    NavigationPage.SetHasNavigationBar(this, true);
                    HeaderOfpage.IsVisible = false;
                    // On iOS the system navigation bar replaces the custom header, so the first
                    // toolbar item is taken off; if the toolbar were empty this would throw and
                    // the catch would skip all the list setup below.
                    ToolbarItems.RemoveAt(0);
                }
                else
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                if (AddGroupsListItems.FirstOrDefault(a => a.CommunityType == "Create_Groups") == null)
                {
                    // The empty CommunityID means this row is told apart only by CommunityType
                    // "Create_Groups", which is what AddCommunitiesListview_OnItemTapped checks.
                    Communities createGroupRow = new Communities
                    {
                        CommunityID = "",
                        CommunityName = AppResources.label_Create_Groups,
                        CommunityType = "Create_Groups",
                        CommunityPicture = "G_Add_ProUsers.png",
                        CommunityTypeLabel = AppResources.Label_Groups
                    };
                    AddGroupsListItems.Add(createGroupRow);
                }

                AddCommunitiesListview.ItemsSource = AddGroupsListItems;

                // Either binds cached groups or, with an empty cache and a network, starts a
                // server fetch.
                LoadCommunitiesFromCash();
            }
            catch (Exception e)
            {
                // Failures are swallowed; the ToString result is discarded, so a failure leaves
                // the page partly set up with no message.
                e.ToString();
            }
        }

        /// <summary>
        /// Has three outcomes: a non-empty cache is bound and the lists shown; an empty cache while
        /// online shows the empty placeholder and spinner and starts a fetch; an empty cache while
        /// offline only shows an error for 2000 ms and leaves visibility as it was.
        /// </summary>
        public void LoadCommunitiesFromCash()
        {
            try
            {
                using (CommunitiesFunction sqlEntry = new CommunitiesFunction())
                {
                    var cachedata = sqlEntry.GetGroupsCacheList();
                    if (cachedata.Count > 0)
                    {
                        // Binds the cached copy, not GroupsListItems, so calling this after a
                        // fetch switches the list back to cache contents.
                        CommunitiesListview.ItemsSource = cachedata;

                        if (!CommunitiesListview.IsVisible)
                        {
                            CommunitiesListview.IsVisible = true;
                            AddCommunitiesListview.IsVisible = true;
                            EmptyPage.IsVisible = false;
                        }
                    }
                    else if (Resolver.Resolve<XLabs.Platform.Device.IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                    {
                        EmptyPage.IsVisible = true;
                        CommunitiesListview.IsVisible = false;
                        AddCommunitiesListview.IsVisible = false;

                        UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.Gradient);

                        // The returned task is not awaited, so this method returns at once;
                        // GetCommunities hides the loading dialog and updates visibility when the
                        // response arrives.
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
        private void Search_OnClicked(object sender, EventArgs e)
        {
         
        }
        /// <summary>
        /// Runs the same cached search as the text-changed handler; the result replaces whichever
        /// collection was bound, whether cache or GroupsListItems.
        /// </summary>
        private void SearchBarCo_OnSearchButtonPressed(object sender, EventArgs e)
        {
            try
            {
                using (CommunitiesFunction sqlEntry = new CommunitiesFunction())
                {
                    CommunitiesListview.ItemsSource = sqlEntry.GetGroupSearchList(SearchBarCo.Text);
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Runs a fresh cache query with a new CommunitiesFunction on every keystroke.
        /// </summary>
        private void SearchBarCo_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                using (CommunitiesFunction sqlEntry = new CommunitiesFunction())
                {
                    CommunitiesListview.ItemsSource = sqlEntry.GetGroupSearchList(SearchBarCo.Text);
                }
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
                // Clearing the selection at once keeps no row highlighted and lets the same row be
                // chosen again; the actual navigation happens in the tap handler.
                CommunitiesListview.SelectedItem = null;
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void CommunitiesListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as Communities;
                // Accepts "Groups", the type GetCommunities writes, and also "Group"; the
                // null-conditional lets a null or non-Communities item fall through and be
                // ignored.
                if (item?.CommunityType == ("Groups") || item?.CommunityType == ("Group"))
                {
                    // Navigation is not awaited; the pushed page is handed the tapped group's id.
                    Navigation.PushAsync(new SocialGroup(item.CommunityID, "Joined"));
                } 
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Returns the raw response text on success, "emety" when the group array is empty,
        /// AppResources.Label_Error for api_status 400 or any exception, and the raw text for any
        /// other status.
        /// </summary>
        public async Task<string> GetCommunities()
        {
            try
            {
                using (var client = new System.Net.Http.HttpClient())
                {
                    // The user id goes both as user_id and user_profile_id, with the session token
                    // under "s".
                    var values = new System.Net.Http.FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", Settings.User_id),
                        new KeyValuePair<string, string>("user_profile_id", Settings.User_id),
                        new KeyValuePair<string, string>("s", Settings.Session),
                    });

                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=get_my_community", values);
                    // A non-success HTTP status throws here, landing in the catch that shows the
                    // connection-lost message.
                    response.EnsureSuccessStatusCode();
                    var responseString = await response.Content.ReadAsStringAsync();

                    // api_status is turned into text before comparing, so a JSON number 200 and a
                    // string "200" both match.
                    var status = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString)["api_status"].ToString();
                    if (status == "200")
                    {
                        // Disposed by hand after the loop rather than with using; an exception
                        // inside the loop goes straight to the outer catch without reaching that
                        // call.
                        CommunitiesFunction sqlEntry = new CommunitiesFunction();

                        // A missing "mygroups" token makes SelectToken return null, and ToString
                        // on it throws into the catch.
                        JArray jsonArray = JArray.Parse(JObject.Parse(responseString).SelectToken("mygroups").ToString());
                        // Empty array: hide the spinner and show the placeholder, returning before
                        // the cache or GroupsListItems are touched.
                        if (jsonArray.Count <= 0)
                        {
                            UserDialogs.Instance.HideLoading();

                            EmptyPage.IsVisible = true;
                            CommunitiesListview.IsVisible = false;
                            AddCommunitiesListview.IsVisible = false;

                            return "emety";
                        }

                        // Each field is read by key; a missing key yields null and ToString
                        // throws, aborting the whole loop.
                        foreach (var item in jsonArray)
                        {
                            string g_id = item["id"].ToString();
                            string user_id = item["user_id"].ToString();
                            string group_name = item["group_name"].ToString();
                            string group_title = item["group_title"].ToString();
                            string avatar = item["avatar"].ToString();
                            string cover = item["cover"].ToString();
                            string about = item["about"].ToString();
                            string category = item["category"].ToString();
                            string privacy = item["privacy"].ToString();
                            string join_privacy = item["join_privacy"].ToString();
                            string active = item["active"].ToString();
                            string registered = item["registered"].ToString();
                            string group_id = item["group_id"].ToString();
                            string url = item["url"].ToString();
                            string memberName = item["name"].ToString();
                            string category_id = item["category_id"].ToString();
                            string type = item["type"].ToString();
                            string username = item["username"].ToString();

                            // The platform picture service returns either a local file path or the
                            // exact text "File Dont Exists", which the check below relies on.
                            string pictureFromDisk = DependencyService.Get<IPicture>().GetPictureFromDisk(avatar, g_id);

                            ImageSource ImageSource = ImageSource.FromFile(pictureFromDisk);
                            if (pictureFromDisk == "File Dont Exists")
                            {
                                // No local copy yet, so the avatar is loaded from its URL and
                                // saved to disk for later; a relative or empty avatar string makes
                                // the Uri constructor throw.
                                ImageSource = new UriImageSource
                                {
                                    Uri = new Uri(avatar),
                                };

                                DependencyService.Get<IPicture>().SavePictureToDisk(avatar, g_id);
                            }

                            // Example: for g_id "12" not yet in the list, check is null,
                            // Contains(null) is false, and the else branch adds a new entry.
                            var check = GroupsListItems.FirstOrDefault(a => a.CommunityID == g_id);
                            if (GroupsListItems.Contains(check))
                            {
                                if (check.CommunityName != group_name)
                                {
                                    check.CommunityName = group_name;
                                }
                                // An existing entry picks up a renamed group, and a different
                                // avatar URL gives it a new remote image source.
                                if (check.ImageUrlString != avatar)
                                {
                                    check.CommunityPicture = new UriImageSource { Uri = new Uri(avatar) };
                                }
                            }
                            else
                            {
                                // The type is set to "Groups" so the tap handler recognises these
                                // rows.
                                GroupsListItems.Add(new Communities
                                {
                                    CommunityID = g_id,
                                    CommunityName = group_name,
                                    CommunityType = "Groups",
                                    CommunityPicture = ImageSource,
                                    CommunityTypeLabel = category,
                                    CommunityTypeID = category_id,
                                    ImageUrlString = avatar,
                                });
                            }

                            // Every returned group is written to the cache, new or already listed,
                            // with the avatar URL string instead of an ImageSource.
                            sqlEntry.InsertCommunities(new CommunitiesDB
                            {
                                CommunityID = g_id,
                                CommunityName = group_name,
                                CommunityPicture = avatar,
                                CommunityType = "Groups",
                                CommunityTypeLabel = category,
                                CommunityTypeID = category_id,
                                CommunityUrl = url
                            });
                        }
                        sqlEntry.Dispose();

                        // GroupsListItems is never cleared here, so groups fetched earlier in the
                        // session stay listed even when absent from this response.
                        CommunitiesListview.ItemsSource = GroupsListItems;
                        CommunitiesListview.IsVisible = true;
                        AddCommunitiesListview.IsVisible = true;
                        EmptyPage.IsVisible = false;
                    }
                    else if (status == "400")
                    {
                        // A 400 status swaps the return value for the error label and leaves the
                        // lists unchanged.
                        responseString = AppResources.Label_Error;
                    }

                    // Reached on both the success and error-status paths, so the spinner closes
                    // either way.
                    UserDialogs.Instance.HideLoading();
                    return responseString;
                }
            }
            catch (Exception)
            {
                // Covers network errors, non-success HTTP codes and JSON parsing failures alike.
                UserDialogs.Instance.ShowError(AppResources.Label_Connection_Lost, 2000);
                return AppResources.Label_Error;
            }
        }
        /// <summary>
        /// Unlike the cache loader, this always goes to the server when a network is available.
        /// </summary>
        private void Refresh_OnClicked(object sender, EventArgs e)
        {
            try
            {
                if (Resolver.Resolve<XLabs.Platform.Device.IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                {
                    UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.Gradient);

                    GetCommunities().ConfigureAwait(false);
                }
                else
                {
                    UserDialogs.Instance.ShowError(AppResources.Label_CheckYourInternetConnection, 2000);
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void GroupsListPage_OnDisappearing(object sender, EventArgs e)
        {
            try
            {
                // Keeps a spinner from an in-flight fetch from staying over the next page; the
                // fetch itself keeps running and still updates the lists later.
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void Create_GroupButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new Create_Groups_Pages());
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void SearchPageButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new Search_Page());
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void OnbackIconTapped(object sender, EventArgs e)
        {
            try
            {
                Navigation.PopAsync(true);
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void GroupsListPage_OnAppearing(object sender, EventArgs e)
        {
            try
            {
                // Create_Groups_Pages sets this static flag; it is reset after reloading so the
                // reload happens once per creation rather than on every appearance.
                if (Create_Groups_Pages.CreateGroups)
                {
                    LoadCommunitiesFromCash();
                    Create_Groups_Pages.CreateGroups = false;
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void AddCommunitiesListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Same selection reset as the main list, so the create row can be tapped
                // repeatedly.
                AddCommunitiesListview.SelectedItem = null;
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void AddCommunitiesListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as Communities;
                // Only the create row opens the creation page; any other item is ignored.
                if (item?.CommunityType == ("Create_Groups"))
                {
                    Navigation.PushAsync(new Create_Groups_Pages());
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
