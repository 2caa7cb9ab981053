/*
 * Lets the signed-in user edit eleven profile fields and saves them first to the server, then to
 * the local profile row. The constructor fills the entries from the row stored under
 * Settings.User_id. The update button checks the network, serializes the entry texts to JSON and
 * hands them to update_MyProfile_Http. That method posts them with the user id and session and
 * reduces the reply to "success" or an error string. Only after the server accepts does the
 * handler copy the same texts into the local row and close the page, so the stored row never takes
 * values the server refused.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using XLabs.Forms.Controls;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Xamarin.Forms;
using ZalviVex.Languish;
using ZalviVex.SQLite;

namespace ZalviVex.Pages.Timeline_Pages
{
    public partial class Update_MyProfile_Page
    {
        private StackLayout AboutStack;
        /// <summary>
        /// Each entry pairs with one column of LoginUserProfileTableDB and one key of the JSON
        /// built by the update button. Adding a field means changing the constructor, the
        /// dictionary and the local write-back alike.
        /// </summary>
        private Entry Firstname, LastName, AboutmeEntry, LocationEntery, FacebookEntery, GoogleEntery, LinkedinEntery, VkEntery, InstagramEntery, TwitterEntery, YoutubeEntery;
        private ExtendedButton Btn_Updatedata;

        /// <summary>
        /// Builds the rows and fills them from the signed-in user's stored profile row; with no row
        /// stored the entries stay empty.
        /// </summary>
        public Update_MyProfile_Page()
        {
            try
            {
                // Any exception here, from building the view or from reading the database, ends in
                // the catch below, so the page can open with some or all entries empty.
                InitializeComponent();

                // The using block closes the profile connection as soon as the row is read.
                using (var profileFunctions = new LoginUserProfileFunctions())
                {
                    var profile = profileFunctions.GetProfileCredentialsById(Settings.User_id);
                    if (profile != null)
                    {
                        Firstname.Text = profile.first_name;
                        LastName.Text = profile.last_name;
                        AboutmeEntry.Text = profile.about;
                        LocationEntery.Text = profile.address;
                        FacebookEntery.Text = profile.facebook;
                        GoogleEntery.Text = profile.google;
                        LinkedinEntery.Text = profile.linkedin;
                        VkEntery.Text = profile.vk;
                        InstagramEntery.Text = profile.instagram;
                        TwitterEntery.Text = profile.twitter;
                        YoutubeEntery.Text = profile.youtube;
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Returns exactly "success" when the reply's api_status is 200. Every other outcome
        /// returns "Error Update profile", which callers detect by the word Error. That includes a
        /// non-2xx HTTP status (EnsureSuccessStatusCode throws), unreadable JSON and a reply
        /// without api_status.
        /// </summary>
        public static async Task<string> update_MyProfile_Http(string data_user)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // The profile values travel as one JSON string in the data field, next to the
                    // user id and the session token s. The body's type is general_settings, while
                    // the query string's type is u_user.
                    var dict = new Dictionary<string, string>
                    {
                        {"user_id", Settings.User_id},
                        {"s", Settings.Session},
                        {"type", "general_settings"},
                        {"data", data_user}
                    };

                    var content = new FormUrlEncodedContent(dict);

                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=u_user", content);
                    response.EnsureSuccessStatusCode();
                    var responseString = await response.Content.ReadAsStringAsync();

                    var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString);
                    // ToString makes a numeric 200 and a string "200" compare the same. A missing
                    // api_status key throws KeyNotFoundException and lands in the catch.
                    if (json["api_status"].ToString() == "200")
                    {
                        return "success";
                    }
                    return "Error Update profile";
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
                return "Error Update profile";
            }
        }

        /// <summary>
        /// Sends the entries as the general settings; on success the stored profile row and the
        /// shown name take the new values and the page closes. On an error the page stays open.
        /// </summary>
        private async void Btn_Updatedata_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // If no IDevice is registered with the resolver this throws, and the catch shows
                // the generic error.
                var device = Resolver.Resolve<IDevice>();
                // When offline, only a toast is shown; nothing is sent and the page stays open.
                if (device.Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                    UserDialogs.Instance.Toast(AppResources.Label_CheckYourInternetConnection);
                else
                {
                    UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.None);
                    // Serialized as one JSON object, for example
                    // {"first_name":"Ann","last_name":"Lee",...}, with keys named like the profile
                    // table's columns.
                    var data = new Dictionary<string, string>
                    {
                        { "first_name", Firstname.Text },
                        { "last_name", LastName.Text },
                        { "about", AboutmeEntry.Text },
                        { "address", LocationEntery.Text },
                        { "facebook", FacebookEntery.Text },
                        { "google", GoogleEntery.Text },
                        { "linkedin", LinkedinEntery.Text },
                        { "vk", VkEntery.Text },
                        { "instagram", InstagramEntery.Text },
                        { "twitter", TwitterEntery.Text },
                        { "youtube", YoutubeEntery.Text }
                    };

                    var result = await update_MyProfile_Http(JsonConvert.SerializeObject(data));
                    // Hidden before the result is examined so the loading mask closes on both the
                    // error and the success path.
                    UserDialogs.Instance.HideLoading();

                    // Matches the "Error Update profile" string returned by update_MyProfile_Http.
                    if (result.Contains("Error"))
                    {
                        UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                        return;
                    }

                    // When no local row exists, the server update still counts as done and only
                    // the local copy is skipped.
                    using (var profileFunctions = new LoginUserProfileFunctions())
                    {
                        var profile = profileFunctions.GetProfileCredentialsById(Settings.User_id);
                        if (profile != null)
                        {
                            profile.first_name = Firstname.Text;
                            profile.last_name = LastName.Text;
                            profile.about = AboutmeEntry.Text;
                            profile.address = LocationEntery.Text;
                            profile.facebook = FacebookEntery.Text;
                            profile.google = GoogleEntery.Text;
                            profile.linkedin = LinkedinEntery.Text;
                            profile.vk = VkEntery.Text;
                            profile.instagram = InstagramEntery.Text;
                            profile.twitter = TwitterEntery.Text;
                            profile.youtube = YoutubeEntery.Text;
                            profileFunctions.UpdateProfileCredentials(profile);
                        }
                    }

                    UserDialogs.Instance.ShowSuccess(AppResources.Label2_Done, 2000);
                    await Navigation.PopAsync(true);
                }
            }
            catch (Exception ex)
            {
                // Also reached when an exception happens after ShowLoading, so the mask is closed
                // there too.
                UserDialogs.Instance.HideLoading();
                UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                ex.ToString();
            }
        }
    }
}
