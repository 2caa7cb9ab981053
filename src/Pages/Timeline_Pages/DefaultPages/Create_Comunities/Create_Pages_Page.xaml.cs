/*
 * A form screen for creating a page. The constructor sets up the navigation bar for the platform
 * and fills the category picker from Settings. The picker handler stores the chosen category in
 * selectedCatigories, which the create button reads later. The create handler checks the network,
 * shows a loading overlay and calls Create_Pages_Http, which posts the form and returns a packed
 * name and id string, error text or an empty string. On success the handler unpacks the name and
 * id, sets the static CreatePages flag, adds the new page to CommunitiesPage's shared list and the
 * local SQLite store, and closes the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using static ZalviVex.Classes.GlobalClass;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Create_Comunities
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Create_Pages_Page : ContentPage
    {
        /// <summary>
        /// This flag is static, so other pages can read it without an instance. This page only ever
        /// sets it to true, after a successful create.
        /// </summary>
        public static bool CreatePages = false;
        /// <summary>
        /// Sent as the page_category form field when the create button is clicked.
        /// </summary>
        public string selectedCatigories = "";
        List<string> ListOfValues = new List<string>();

        public Create_Pages_Page()
        {
            try
            {
                InitializeComponent();

                // On iOS the system navigation bar is shown and the page's own HeaderOfpage is
                // hidden. On other platforms the system bar is hidden and HeaderOfpage keeps its
                // XAML state.
                if (Device.OS == TargetPlatform.iOS)
                {
                    NavigationPage.SetHasNavigationBar(this, true);
                    HeaderOfpage.IsVisible = false;
                }
                else
                {
                    NavigationPage.SetHasNavigationBar(this, false);
                }

                // The picker is bound only when the list is non-empty. With an empty list it keeps
                // whatever ItemsSource the XAML gave it.
                ListOfValues = Settings.AddIemsCatigorieses;
                if (ListOfValues.Count > 0)
                {
                    Picker_Category.ItemsSource = ListOfValues;
                }
            }
            catch (Exception exception)
            {
                // The full exception text is shown to the user. DisplayAlert is not awaited, so
                // the constructor returns at once.
                string error = exception.ToString();
                DisplayAlert(Languish.AppResources.Label_Error, error, Languish.AppResources.Label_OK);
            }
        }

        private void CategoryPicker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                var SenderPicker = (Picker)sender;

                if (SenderPicker != null)
                {
                    // Stores the category id, the picker index plus one, so the first item is sent
                    // as "1". With no selection SelectedIndex is -1, giving "0". If nothing is ever
                    // picked the field stays the empty string.
                    var categoryId = SenderPicker.SelectedIndex + 1;
                    selectedCatigories = categoryId.ToString();
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// There are three kinds of result. A packed "name=…=id=…" string means api_status 200 with
        /// api_text "success". "Error creating page" means status 400 or any exception, including a
        /// non-success HTTP status from EnsureSuccessStatusCode or a missing JSON key. The empty
        /// string means any other outcome.
        /// </summary>
        public static async Task<string> Create_Pages_Http(string Page_name, string title, string description, string category)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The user id and session from Settings go with every request, ahead of the
                    // page fields.
                    var postData = new FormUrlEncodedContent(new[] {
                    new KeyValuePair<string, string>("user_id", Settings.User_id),
                    new KeyValuePair<string, string>("s", Settings.Session),
                    new KeyValuePair<string, string>("page_name", Page_name),
                    new KeyValuePair<string, string>("page_title", title),
                    new KeyValuePair<string, string>("page_description", description), new KeyValuePair<string, string>("page_category", category) });

                    var response = await httpClient.PostAsync(Settings.Website + "/app_api.php?application=phone&type=create_page", postData);
                    response.EnsureSuccessStatusCode();
                    var content = await response.Content.ReadAsStringAsync();

                    var fetch = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);

                    // Json.NET reads a numeric api_status as a long, and ToString turns 200 into
                    // "200", so the string cases match both numeric and string JSON.
                    var status = fetch["api_status"].ToString();

                    switch (status)
                    {
                        case "200":
                            if (fetch["api_text"].ToString() == "success")
                            {
                                var Name = fetch["page_name"].ToString();

                                var Id = fetch["page_id"].ToString();

                                // Packs the result as "name=<name>=id=<id>", which the click
                                // handler reads as the name up to the last "=id=" and the id after
                                // it. For name "Cafe" and id "42" that gives "Cafe" and "42"; a
                                // name containing '=' stays whole.
                                return "name=" + Name + "=id=" + Id;
                            }
                            // A 200 status whose api_text is not "success" ends up at the
                            // empty-string return below.
                            break;

                        case "400":
                            return "Error creating page";
                    }
                }

                return "";
            }
            catch (Exception exception)
            {
                exception.ToString();
                return "Error creating page";
            }
        }

        private async void Btn_Create_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // Only NotReachable is blocked; every other connection status goes ahead with the
                // request.
                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                {
                    UserDialogs.Instance.ShowLoading(Languish.AppResources.Label_Loading, MaskType.Black);
                
                // The category is whatever the picker handler last stored, and it is empty if the
                // user never picked one.
                var result = await Create_Pages_Http(Txt_Page_name.Text, Txt_Page_title.Text, Editor_description.Text, selectedCatigories);
                  
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Create_Pages_Http marks its failures with text starting with "Error";
                        // a success starts with "name=", whatever the page name holds.
                        if (result.StartsWith("Error"))
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.ShowError(Languish.AppResources.Label_Error, 2000);
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.ShowSuccess(Languish.AppResources.Label2_Done, 2000);

                            // For result "name=Cafe=id=42", "=id=" is found at index 9.
                            // Substring(5, 4) gives "Cafe" and Substring(13) gives "42"; the 5
                            // skips "name=" and the 4 skips "=id=".
                            var idMarker = result.LastIndexOf("=id=");

                            var pageName = result.Substring(5, idMarker - 5);
                            var id = result.Substring(idMarker + 4);

                            // The implicit string conversion turns this file name into an
                            // ImageSource, used as the default picture for the new page.
                            ImageSource pageImage = "d_page.jpg";

                            // Static flag: CommunitiesPage reloads its list once when it sees it
                            // set, then clears it.
                            CreatePages = true;

                            // The new page goes in at the top of the list.
                            CommunitiesPage.CommunitiesListItems.Insert(0, new Classes.Communities
                            {
                                CommunityID = id,
                                CommunityName = pageName,
                                CommunityType = "Pages",
                                CommunityPicture = pageImage,
                                CommunityTypeLabel = Picker_Category.SelectedItem?.ToString()
                            });

                            // Insert Into Database 
                            var communitiesFunctions = new SQLite.CommunitiesFunction();
                            // The same record is saved locally, with the picture stored as the
                            // ImageSource's ToString text.
                            communitiesFunctions.InsertCommunities(new SQLite.Tables.CommunitiesDB
                            {
                                CommunityID = id,
                                CommunityName = pageName,
                                CommunityPicture = pageImage.ToString(),
                                CommunityType = "Pages",
                                CommunityTypeLabel = Picker_Category.SelectedItem?.ToString()
                            });
                            // The database helper is disposed right after this single insert.
                            communitiesFunctions.Dispose();
                        }


                        // The page closes after both a success and a server error, so the user
                        // returns to the previous screen either way.
                        await this.Navigation.PopAsync(true);

                    }
                    else
                    {
                        // An empty result has no server message, so it is shown as a generic error
                        // and the page closes.
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.ShowError(Languish.AppResources.Label_Error, 2000);
                        await this.Navigation.PopAsync(true);
                    }

                }
                else
                {
                    // No loading overlay was shown on this path, so only a toast appears and the
                    // page stays open for a retry.
                    UserDialogs.Instance.Toast(Languish.AppResources.Label_CheckYourInternetConnection);
                }
            }
            catch (Exception exception)
            {
                // Any exception from the request, the list and database updates, or navigation is
                // shown as this generic error.
                UserDialogs.Instance.ShowError(Languish.AppResources.Label_Error, 2000);
                exception.ToString();
            }
        }

        private void Editor_description_OnTextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void OnbackIconTapped(object sender, EventArgs e)
        {
            try
            {
                // PopAsync is not awaited, so this catch only sees exceptions thrown before its
                // first await.
                this.Navigation.PopAsync(true);
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void Editor_description_OnFocused(object sender, FocusEventArgs e)
        {
            try
            {
                // Focusing clears the description only when it still holds the Label_About text;
                // any other text is kept.
                if (Editor_description.Text == Languish.AppResources.Label_About)
                {
                    Editor_description.Text = "";
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
