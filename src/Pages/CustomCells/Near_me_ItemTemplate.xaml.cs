/*
 * Runs a cell in a list of nearby users. Tapping the action button flips the bound Near_Me item
 * between an unconnected state and a requested or following state, updating its label, colours and
 * icon. It then posts a follow_user call to the site's app API without waiting for the reply.
 * Tapping the image opens that user's profile. Both handlers take the Near_Me item from the
 * sender's BindingContext and swallow any exception.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using ZalviVex.Classes;

using FFImageLoading;
using FFImageLoading.Forms;

using Newtonsoft.Json;

using ZalviVex.Languish;

using Xamarin.Forms;

using XLabs.Forms.Controls;

namespace ZalviVex.Pages.CustomCells
{
    public partial class Near_me_ItemTemplate : ContentView
    {
        #region MyRegion
        public Near_me_ItemTemplate()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        void AddUserButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // The cast throws if the sender is not a Button or its context is not a Near_Me;
                // the empty catch absorbs that.
                var SelectedNearMe = (Near_Me)((Button)sender).BindingContext;
                if (SelectedNearMe != null)
                {
                    // Follow and AddFriend mean not yet connected, so this branch moves forward:
                    // AddFriend becomes Requested, and Follow becomes Following.
                    if (SelectedNearMe.connectivitySystem == AppResources.Label_Follow || SelectedNearMe.connectivitySystem == AppResources.Label_AddFriend)
                    {
                        if (SelectedNearMe.connectivitySystem == AppResources.Label_AddFriend)
                        {
                            SelectedNearMe.connectivitySystem = AppResources.Label_Requested;
                        }
                        else
                        {
                            SelectedNearMe.connectivitySystem = AppResources.Label_Following;
                        }

                        SelectedNearMe.ButtonColor = Settings.ButtonColorNormal;
                        SelectedNearMe.ButtonTextColor = Settings.ButtonTextColorNormal;
                        SelectedNearMe.ButtonImage = Settings.Add_Icon;
                    }
                    else
                    {
                        // Any other label goes back: Requested becomes AddFriend, and everything
                        // else, such as Following, becomes Follow.
                        if (SelectedNearMe.connectivitySystem == AppResources.Label_Requested)
                        {
                            SelectedNearMe.connectivitySystem = AppResources.Label_AddFriend;
                        }
                        else
                        {
                            SelectedNearMe.connectivitySystem = AppResources.Label_Follow;
                        }

                        SelectedNearMe.ButtonColor = Settings.ButtonLightColor;
                        SelectedNearMe.ButtonTextColor = Settings.ButtonTextLightColor;
                        SelectedNearMe.ButtonImage = Settings.CheckMark_Icon;
                    }
                }

                // Both directions call the same follow_user endpoint. The task is not awaited, so
                // the returned string is discarded.
                SendFriendRequest(SelectedNearMe.Result_ID).ConfigureAwait(false);


            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns "Succes" only when the JSON reply has api_status 200. Any other status, a
        /// missing key, bad JSON, a failing HTTP code or a network error ends in null.
        /// </summary>
        public static async Task<string> SendFriendRequest(string recipient_id)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    FormUrlEncodedContent formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", Settings.User_id),
                        new KeyValuePair<string, string>("recipient_id", recipient_id),
                        new KeyValuePair<string, string>("s", Settings.Session)
                    });

                    HttpResponseMessage response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=follow_user", formContent).ConfigureAwait(false);
                    // This throws on a non-success HTTP status, which lands in the catch and leads
                    // to null.
                    response.EnsureSuccessStatusCode();
                    string content = await response.Content.ReadAsStringAsync();

                    // ToString lets a numeric 200 and a string "200" in the JSON both match.
                    if (JsonConvert.DeserializeObject<Dictionary<string, object>>(content)["api_status"].ToString() == "200")  //OK
                    {
                        return "Succes";
                    }
                }
            }
            catch (Exception e)
            {

            }

            return null;
        }

        void Image_Clicked(object sender, EventArgs e)
        {
            try
            {
                var SelectedItem = (Near_Me)((CachedImage)sender).BindingContext;
                if (SelectedItem != null)
                {
                    // The push is not awaited.
                    Navigation.PushAsync(new UserProfilePage(SelectedItem.Result_ID, ""));
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        #endregion
    }
}
