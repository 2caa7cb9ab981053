/*
 * Lets the user fill in a form for a new group, posts it to the website's app API and, on success,
 * adds the group to the groups list and the local database. The picker handler keeps the chosen
 * category as a number string, which the create button passes to Create_Group_Http along with the
 * text fields. Create_Group_Http turns the server's JSON into a single string, so the button
 * handler tells success from failure by that string alone. Success and failure both close the
 * page; only a missing network connection keeps it open.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using ZalviVex.Classes;
using ZalviVex.Languish;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Create_Comunities
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Create_Groups_Pages : ContentPage
    {
        /// <summary>
        /// Static, so it outlives this page; it is set to true only after a group is created here.
        /// </summary>
        public static bool CreateGroups;
        /// <summary>
        /// Holds the category id as text; it stays "" until the picker raises its first selection
        /// change, and then that empty value is what gets posted.
        /// </summary>
        public string selectedCatigories = "";
        /// <summary>
        /// Category names that fill the picker, taken from Settings when the page is built.
        /// </summary>
        private List<string> ListOfValues = new List<string>();

        /// <summary>
        /// Sets up the header for the platform and fills the category picker; any exception while
        /// doing so is caught, so the page still opens.
        /// </summary>
        public Create_Groups_Pages()
        {
            try
            {
                InitializeComponent();
                // iOS shows the navigation bar and hides the page's own header; other platforms
                // hide the bar and keep that header visible.
                if (Device.OS == TargetPlatform.iOS)
                {
                    NavigationPage.SetHasNavigationBar(this, true);
                    HeaderOfpage.IsVisible = false;
                }
                else
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                ListOfValues = Settings.AddIemsCatigorieses;

                // With an empty list the picker gets no ItemsSource and shows no rows.
                if (ListOfValues.Count > 0)
                {
                    Picker_Category.ItemsSource = ListOfValues;
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Turns the chosen row into the category id that the create button posts.
        /// </summary>
        private void CategoryPicker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var picker = (Picker) sender;
                if (picker != null)
                {
                    // SelectedIndex is zero-based and the category ids start at 1, so the third
                    // row ("Comedy") sends "3". An index of -1 (no row selected) gives "0".
                    int picker_result = picker.SelectedIndex + 1;
                    selectedCatigories = picker_result.ToString();
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Posts the form and reduces the reply to one string: a packed name and id on success,
        /// "Error creating group" on an error reply or any exception, and "" for any other reply.
        /// </summary>
        public static async Task<string> Create_Group_Http(string group_name, string title, string about, string category)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", Settings.User_id),
                        new KeyValuePair<string, string>("s", Settings.Session),
                        new KeyValuePair<string, string>("group_name", group_name),
                        new KeyValuePair<string, string>("group_title", title),
                        new KeyValuePair<string, string>("about", about),
                        new KeyValuePair<string, string>("category", category)
                    });
                    // The user id and session from Settings are sent with the group fields so the
                    // server can tell which account is asking.
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=create_group", formContent);
                    // A non-success HTTP status throws here and lands in the catch below, which
                    // returns the error string.
                    response.EnsureSuccessStatusCode();
                    string json = await response.Content.ReadAsStringAsync();

                    // A reply without "api_status" also throws, and that ends in the error string
                    // too.
                    var o = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    string status = o["api_status"].ToString();

                    switch (status)
                    {
                        case "200":
                        {
                            if (o["api_text"].ToString() == "success")
                            {
                                string name = o["group_name"].ToString();
                                string id = o["group_id"].ToString();

                                // This packs the name and id as "name=<name>=id=<id>". The click
                                // handler reads the name up to the last "=id=" and the id after
                                // it, so the two must keep the same layout.
                                return "name=" + name + "=id=" + id;
                            }
                            // A 200 reply whose api_text is not "success" leaves the switch, as
                            // does any status other than 200 or 400, and the method returns "".
                            break;
                        }
                        case "400":
                            return "Error creating group";
                    }
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
                return "Error creating group";
            }
            return "";
        }

        private async void Btn_Create_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // Without a connection only a toast is shown; nothing is posted and the page stays
                // open.
                if (XLabs.Ioc.Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                {
                    UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.Gradient);

                    // Empty text boxes may pass null here, since their Text is handed on
                    // unchanged.
                    string results = await Create_Group_Http(Txt_Group_name.Text, Txt_Group_title.Text, Editor_About.Text, selectedCatigories);
                    if (!string.IsNullOrEmpty(results))
                    {
                        // Failures are the results that start with "Error"; a success starts
                        // with "name=", whatever the group name holds.
                        if (results.StartsWith("Error"))
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.ShowSuccess(AppResources.Label2_Done, 2000);

                            // The id follows the last "=id=", so a group name that contains '='
                            // stays whole. Example: "name=A=B=id=7" gives "A=B" and "7".
                            var idMarker = results.LastIndexOf("=id=");
                            var groupName = results.Substring(5, idMarker - 5);
                            var groupId = results.Substring(idMarker + 4);
                            // New groups get the bundled default picture, because the reply gives
                            // only a name and an id.
                            ImageSource image_commuity = "d_group.jpg";
                            CreateGroups = true;
                            // The new group goes in at the top of the list.
                            GroupsListPage.GroupsListItems.Insert(0, new Communities
                            {
                                CommunityID = groupId,
                                CommunityName = groupName,
                                CommunityType = "Groups",
                                CommunityPicture = image_commuity,
                                CommunityTypeLabel = AppResources.Label_Groups
                            });

                            // The group is also saved to the local database so it is there on
                            // later loads; the helper is disposed right after the single insert.
                            var communities = new CommunitiesFunction();
                            communities.InsertCommunities(new CommunitiesDB
                            {
                                CommunityID = groupId,
                                CommunityName = groupName,
                                CommunityPicture = image_commuity + "",
                                CommunityType = "Groups",
                                CommunityTypeLabel = AppResources.Label_Groups
                            }); 
                            communities.Dispose();
                        }

                        // The page closes once the result has been shown, whether the group was
                        // created or not.
                        await Navigation.PopAsync(true);
                    }
                    else
                    {
                        // An empty result means the server answered without success or error, and
                        // it is reported as an error.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);

                        await Navigation.PopAsync(true);
                    }
                }
                else
                {
                    UserDialogs.Instance.Toast(AppResources.Label_CheckYourInternetConnection);
                }
            }
            catch (Exception exception)
            {
                // Any exception in the handler is shown as an error, and the page stays open.
                UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                exception.ToString();
            }
        }

        /// <summary>
        /// Edits to the about text need no handling; the text is read only when the button is
        /// pressed.
        /// </summary>
        private void Editor_About_OnTextChanged(object sender, TextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Closes the page without creating anything; the pop is not awaited, so this handler
        /// returns before the page has closed.
        /// </summary>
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
    }
}
