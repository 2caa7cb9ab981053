/*
 * Event creation form. The constructor fills the date and time fields with the current moment, and
 * the create button checks the network, shows a loading dialog and posts the form through
 * Create_Event_Http. A non-empty returned id means success and closes the page; an empty one shows
 * an error. Create_Event_Http is static, so it needs no instance of this page.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using ZalviVex.Languish;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Add_New_Event : ContentPage
    {
        public Add_New_Event()
        {
            InitializeComponent();

            // The dates and times start at now, in the form the server reads.
            var now = DateTime.Now;
            // InvariantCulture keeps the digits and separators fixed whatever the phone's culture;
            // HH is 24-hour, so quarter past three in the afternoon gives "15:15".
            Txt_Start_Date.Text = Txt_End_Date.Text = now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            Txt_Start_Time.Text = Txt_End_Time.Text = now.ToString("HH:mm", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Creates the event on the server; gives the new event's id, or "" when it failed.
        /// </summary>
        public static async Task<string> Create_Event_Http(string name, string location, string description,
            string start_date, string start_time, string end_date, string end_time)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // Each key is a form field that the create_event call reads; user_id and s
                    // come from Settings and identify the signed-in session.
                    var formContent = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", Settings.User_id),
                        new KeyValuePair<string, string>("s", Settings.Session),
                        new KeyValuePair<string, string>("event_name", name),
                        new KeyValuePair<string, string>("event_location", location),
                        new KeyValuePair<string, string>("event_description", description),
                        new KeyValuePair<string, string>("event_start_date", start_date),
                        new KeyValuePair<string, string>("event_start_time", start_time),
                        new KeyValuePair<string, string>("event_end_date", end_date),
                        new KeyValuePair<string, string>("event_end_time", end_time)
                    });
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=create_event", formContent);
                    // A non-success HTTP status throws here and ends in the catch, which gives "".
                    response.EnsureSuccessStatusCode();
                    string json = await response.Content.ReadAsStringAsync();

                    var o = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    // Both api_status "200" and api_text "success" are required; any other reply,
                    // or one lacking these keys or event_id, ends in "".
                    if (o["api_status"].ToString() == "200" && o["api_text"].ToString() == "success")
                    {
                        return o["event_id"].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
            // "" is the one failure value, so callers test for it rather than for null.
            return "";
        }

        private async void Btn_Create_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // When offline, nothing is sent and only a toast asks the user to check the
                // connection.
                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                {
                    UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.Gradient);

                    string id = await Create_Event_Http(Txt_Event_name.Text, Txt_Location.Text, Editor_Description.Text,
                        Txt_Start_Date.Text, Txt_Start_Time.Text, Txt_End_Date.Text, Txt_End_Time.Text);

                    // Loading is hidden before the result is shown, so the success or error
                    // message is not covered.
                    UserDialogs.Instance.HideLoading();
                    if (id != "")
                    {
                        // The list shows the new event after its next refresh.
                        UserDialogs.Instance.ShowSuccess(AppResources.Label2_Done, 2000);
                        // Passing true animates the pop back to the previous page.
                        await Navigation.PopAsync(true);
                    }
                    else
                    {
                        UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                    }
                }
                else
                {
                    UserDialogs.Instance.Toast(AppResources.Label_CheckYourInternetConnection);
                }
            }
            catch (Exception exception)
            {
                // Any exception in the handler shows the same error message as a failed create.
                UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                exception.ToString();
            }
        }
    }
}
