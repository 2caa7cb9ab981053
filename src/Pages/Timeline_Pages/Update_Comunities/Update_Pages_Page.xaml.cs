/*
 * Edits an existing community page's name, title, description and category, and uploads a new
 * avatar or cover image for it. The constructor fills the form from the first item of the passed
 * list and stores its id in the static page_id, which both update_Pages_Http and UploadPhoto read,
 * so a page must be opened before either request is sent. Picking a category keeps
 * selectedCatigories in step with the picker. Pressing Update serializes the fields to JSON and
 * posts them; on success it refreshes the matching entry in CommunitiesPage's shared list and
 * hands a row to the local communities store before popping the page. The image buttons pick a
 * photo, detect its MIME type, and start the upload on a background task that is not awaited.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using ZalviVex.Classes;
using static ZalviVex.Classes.Profile;
using ZalviVex.Controls;
using ZalviVex.Languish;
using ZalviVex.Pages.Timeline_Pages.DefaultPages;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.Update_Comunities
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Update_Pages_Page : ContentPage
    {
        /// <summary>
        /// Holds the category id as a one-based string, set only by the picker handler; if no
        /// selection event fires it stays empty and is sent as an empty page_category.
        /// </summary>
        public string selectedCatigories = "";
        List<string> ListOfValues = new List<string>();
        /// <summary>
        /// Static, so every instance shares these values; the most recently constructed page with a
        /// non-empty list decides which page_id the requests use.
        /// </summary>
        public static string page_id, Coverimage,Avatarimage;
        private ObservableCollection<Liked_Pages> PageDataList = new ObservableCollection<Liked_Pages>();
       public Update_Pages_Page(ObservableCollection<Liked_Pages> PageList)
		{
			InitializeComponent ();
            // The picker gets items only when the settings list is non-empty, and its order must
            // match the server's category ids minus one for the index mapping below to hold.
            ListOfValues = Settings.AddIemsCatigorieses;
            if (ListOfValues.Count > 0)
                Picker_Category.ItemsSource = ListOfValues;
            PageDataList = PageList;
            // Only the first item of the list is used; with an empty list the form stays blank and
            // page_id keeps whatever an earlier instance stored.
            if (PageDataList.Count > 0)
            {
                var page = PageDataList.FirstOrDefault();

                if (page != null)
                {
                    page_id = page.P_page_id;
                    Txt_Page_name.Text = page.P_page_name;
                    Txt_Page_title.Text = page.P_page_title;
                    // Server category ids start at 1 and picker indexes at 0, so category "3"
                    // selects index 2, and no category selects nothing. Setting SelectedIndex here
                    // raises CategoryPicker_OnSelectedIndexChanged, which fills selectedCatigories
                    // with the page's current category before the user touches the picker.
                    Picker_Category.SelectedIndex = int.TryParse(page.P_page_category, out var category) ? category - 1 : -1;
                    Editor_description.Text = page.P_about;
                }
            }
        }

        /// <summary>
        /// Turns the zero-based picker index back into the one-based server id, so index 2 gives
        /// "3" and index -1 gives "0".
        /// </summary>
        private void CategoryPicker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var picker = (Picker)sender;
                if (picker != null)
                {
                    int selectedIndex = picker.SelectedIndex;
                    selectedCatigories = Convert.ToString(selectedIndex + 1);
                }
            }
            catch (Exception exception)
            {
                // The exception is discarded and selectedCatigories keeps its previous value.
                exception.ToString();
            }
        }

        private void Editor_description_OnTextChanged(object sender, TextChangedEventArgs e)
        {
          
        }

        /// <summary>
        /// Posts the JSON string as the "data" form field with type general_settings, together with
        /// the user id, session and static page_id. Returns "Success" only when the reply's
        /// api_status is "200"; any other status, a non-2xx response, a missing api_status key,
        /// unparseable JSON or any other exception all yield "Error Update page", which the caller
        /// recognises by the word "Error".
        /// </summary>
        public static async Task<string> update_Pages_Http(string data_Pages)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var values = new Dictionary<string, string>
                {
                    {"user_id", Settings.User_id},
                    {"s", Settings.Session},
                    {"page_id", page_id },
                    {"type", "general_settings"},
                    {"data", data_Pages}
                };
                    
                    var content = new FormUrlEncodedContent(values);
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=u_page", content);

                    // A non-2xx status throws here and is turned into the error string by the
                    // catch below.
                    response.EnsureSuccessStatusCode();
                    var responseString = await response.Content.ReadAsStringAsync();

                    var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString);

                    // Indexing a missing api_status key throws KeyNotFoundException, which the
                    // catch also maps to the error string.
                    if (json["api_status"].ToString() == "200")
                    {
                        return "Success";
                    }

                    return "Error Update page";
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                return "Error Update page";
            }
        }

        private async void Btn_Update_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // Connectivity is checked before the loading overlay is shown, so an offline tap
                // only shows a toast.
                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                {
                    UserDialogs.Instance.Toast(AppResources.Label_CheckYourInternetConnection);
                    return;
                }

                UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.Black);
                // These keys are the field names the server reads from the data JSON; null text
                // values are serialized as JSON null.
                var dictionary = new Dictionary<string, string>();
                dictionary.Add("page_name", Txt_Page_name.Text);
                dictionary.Add("page_title", Txt_Page_title.Text);
                dictionary.Add("page_description", Editor_description.Text);
                dictionary.Add("page_category", selectedCatigories);

                //Serialize and send it to server api
                var data = JsonConvert.SerializeObject(dictionary);

                var output = await update_Pages_Http(data);

                // Success and failure are told apart by the returned text: anything containing
                // "Error" is a failure, while "Success" takes the update path.
                if (!string.IsNullOrEmpty(output))
                {
                    if (output.Contains("Error"))
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.ShowSuccess(AppResources.Label2_Done, 2000);

                        // Updates the entry in the shared in-memory pages list so the list shows
                        // the new name and category when this page is popped. Ids are matched as
                        // strings, and if the page is not in the list only the database row below
                        // is written.
                        var row =  CommunitiesPage.CommunitiesListItems.FirstOrDefault(a => a.CommunityID == page_id);
                        if (row != null )
                        {
                            row.CommunityID = page_id;
                            row.CommunityName = Txt_Page_name.Text;
                            row.CommunityType = "Pages";
                            row.CommunityTypeID = selectedCatigories;
                            // The label is the picker's displayed item, or null when nothing is
                            // selected, while CommunityTypeID carries the numeric id.
                            row.CommunityTypeLabel = Picker_Category.SelectedItem?.ToString();
                        }

                        // A CommunitiesDB built from the same values is passed to
                        // InsertCommunities, and the helper is disposed straight after.
                        CommunitiesFunction function = new CommunitiesFunction();
                        function.InsertCommunities(new CommunitiesDB()
                        {
                            CommunityID = page_id,
                            CommunityName = Txt_Page_name.Text,
                            CommunityType = "Pages",
                            CommunityTypeID = selectedCatigories,
                            CommunityTypeLabel = Picker_Category.SelectedItem?.ToString(),
                        });
                        function.Dispose();
                    }
                    // The page is popped after both a success and an error reply, so the user
                    // returns to the list either way.
                    await Navigation.PopAsync(true);
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                    await Navigation.PopAsync(true);
                }
            }
            catch (Exception exception)
            {
                UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                exception.ToString();
            }
        }

        /// <summary>
        /// Picks a photo and, when online, starts uploading it as the page avatar; a cancelled pick
        /// returns without doing anything.
        /// </summary>
        private async void UploadAvatar_OnClicked(object sender, EventArgs e)
        {
            try
            {
                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert(AppResources.Label2_Oops, AppResources.Label2_You_Cannot_pick_an_image,
                        AppResources.Label_OK);
                    return;
                }

                MediaFile file;
                file = await CrossMedia.Current.PickPhotoAsync();

                if (file == null)
                    return;

                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() ==
                    NetworkStatus.NotReachable)
                {
                    await DisplayAlert(AppResources.Label_CannotUpload,
                        AppResources.Label_CheckYourInternetConnection,
                        AppResources.Label_OK);
                }
                else
                {
                    string MimeTipe;
                    // The whole picked file is read into memory only so its bytes and path can be
                    // used to detect the MIME type.
                    StreamReader reader = new StreamReader(file.GetStream());
                    byte[] data = null;

                    using (var memoryStream = new MemoryStream())
                    {
                        reader.BaseStream.CopyTo(memoryStream);
                        data = memoryStream.ToArray();
                    }
                    reader.Dispose();

                    MimeTipe = MimeType.GetMimeType(data, file.Path);

                    // A fresh stream is opened for the upload, which runs on a task that is not
                    // awaited, so the handler returns at once, no upload result is shown, and the
                    // upload's own exceptions never reach this catch.
                    Task.Factory.StartNew(() => UploadPhoto(file.GetStream(), file.Path, MimeTipe, "avatar").ConfigureAwait(false));

                    // Avatarimage holds the local file path, set before the upload has finished.
                    Avatarimage = file.Path;

                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Follows the same flow as the avatar handler, but sends image_type "cover" and records
        /// the path in Coverimage.
        /// </summary>
        private async void UploadCover_OnClicked(object sender, EventArgs e)
        {
            try
            {
                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert(AppResources.Label2_Oops, AppResources.Label2_You_Cannot_pick_an_image,
                        AppResources.Label_OK);
                    return;
                }

                MediaFile file;
                file = await CrossMedia.Current.PickPhotoAsync();

                if (file == null)
                    return;

                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() ==
                    NetworkStatus.NotReachable)
                {
                    await DisplayAlert(AppResources.Label_CannotUpload,
                        AppResources.Label_CheckYourInternetConnection,
                        AppResources.Label_OK);
                }
                else
                {
                    string MimeTipe;
                    StreamReader reader = new StreamReader(file.GetStream());
                    byte[] data = null;

                    using (var memoryStream = new MemoryStream())
                    {
                        reader.BaseStream.CopyTo(memoryStream);
                        data = memoryStream.ToArray();
                    }
                    reader.Dispose();

                    MimeTipe = MimeType.GetMimeType(data, file.Path);
                    Task.Factory.StartNew(() => UploadPhoto(file.GetStream(), file.Path, MimeTipe, "cover").ConfigureAwait(false));

                    Coverimage = file.Path;

                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Sends the image as a multipart form: each string field becomes its own part, and the
        /// image part carries the picked file's name and MIME type. Returns the localized success
        /// label when api_status is "200" and the localized error label for any other status or
        /// exception.
        /// </summary>
        public async Task<string> UploadPhoto(Stream stream, string image, string Mimetype,string image_type)
        {
            try
            {
                string filename;
                // Only '/' separates path segments here, so "/storage/pics/a.jpg" gives "a.jpg",
                // while a path with no '/' is used whole.
                filename = image.Split('/').Last();

                var streamConntent = new StreamContent(stream);
                streamConntent.Headers.ContentDisposition = new ContentDispositionHeaderValue("image")
                {
                    FileName = filename,
                    Name = "image"
                };

                streamConntent.Headers.ContentType = new MediaTypeHeaderValue(Mimetype);

                // The data field carries this serialized one-entry dictionary rather than page
                // fields; the image itself travels in the stream part.
                var value = new Dictionary<string, string> { { "user", "test" } };
                var jsonstring = JsonConvert.SerializeObject(value);

                var client = new HttpClient();
                var formData = new MultipartFormDataContent();

                var values = new Dictionary<string, string>
                {
                    {"user_id", Settings.User_id},
                    {"s", Settings.Session},
                    {"page_id", page_id },
                    {"type", "avatar_cover"},
                    {"image_type",image_type},
                    {"data", jsonstring}
                };

                foreach (var KeyValuePair in values)
                {
                    formData.Add(new StringContent(KeyValuePair.Value), KeyValuePair.Key);
                }

                formData.Add(streamConntent);

                // Because the request path starts with '/', it resolves from the root of the host
                // in Settings.Website.
                client.BaseAddress = new Uri(Settings.Website);

                // Result blocks the calling thread until the POST completes; the handlers run this
                // method inside Task.Factory.StartNew, so a thread-pool thread waits rather than
                // the UI thread.
                var responseTask = client.PostAsync("/app_api.php?application=phone&type=u_page", formData).Result
                    .Content.ReadAsStringAsync().ConfigureAwait(false);

                // Only the reading of the response body is awaited; parsing follows the same
                // api_status check as update_Pages_Http, and a missing key lands in the catch.
                var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(await responseTask);

                if (json["api_status"].ToString() == "200")
                {
                    return AppResources.Label3_Success;
                }
                else
                {
                    return AppResources.Label_Error;
                }

            }
            catch (Exception ex)
            {
                ex.ToString();
                return AppResources.Label_Error;
            }
        }
    }
}
