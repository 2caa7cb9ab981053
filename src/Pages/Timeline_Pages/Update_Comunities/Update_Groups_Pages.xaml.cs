/*
 * Lets the user edit an existing group's name, title, category and about text, and change its
 * avatar and cover. The constructor fills the fields from the first group in the given collection
 * and stores its id in the static group_id. The update button serializes the edited fields to JSON
 * and posts them through update_groups_Http. On success it patches the matching entry in
 * GroupsListPage.GroupsListItems, writes a row through CommunitiesFunction and pops the page. The
 * avatar and cover buttons pick a photo, detect its MIME type and start UploadPhoto in the
 * background, which posts a multipart form to the same endpoint using the same static group_id.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using static ZalviVex.Classes.Profile;
using ZalviVex.CustomRenders;
using ZalviVex.Languish;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using ZalviVex.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using System.Collections.Generic;
namespace ZalviVex.Pages.Timeline_Pages.Update_Comunities
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Update_Groups_Pages : ContentPage
    {
        /// <summary>
        /// Static, so update_groups_Http and UploadPhoto can read it: they send the id set by the
        /// most recently constructed page, and it stays null if that page got an empty collection.
        /// </summary>
        public static string group_id;
        /// <summary>
        /// Category id sent to the server as text; stays "" until the picker's selection changes,
        /// and is then sent as an empty group_category.
        /// </summary>
        public string selectedCatigories = "";
        List<string> ListOfValues = new List<string>();
        private ObservableCollection<Group> GroupDataList = new ObservableCollection<Group>();
        public Update_Groups_Pages(ObservableCollection<Group> groupList)
        {
            try
            {
                InitializeComponent();
                // The picker only gets items when the settings list is non-empty; otherwise it
                // stays empty and no category can be chosen.
                ListOfValues = Settings.AddIemsCatigorieses;
                if (ListOfValues.Count > 0)
                {
                    Picker_Category.ItemsSource = ListOfValues;
                }

                GroupDataList = groupList;
                // Only the first group in the collection is edited; the Count guard and the null
                // check cover an empty collection and a null first element.
                if (GroupDataList.Count > 0)
                {
                    var item = GroupDataList.FirstOrDefault();
                    if (item != null)
                    {
                        group_id = item.G_id;
                        Txt_Group_name.Text = item.G_group_name;
                        Txt_Group_title.Text = item.G_group_title;
                        // The stored category id is treated as 1-based while the picker index is
                        // 0-based, so id 3 selects the third entry (index 2); an id of 0, or none,
                        // gives -1, which leaves the picker with no selection.
                        Picker_Category.SelectedIndex = int.TryParse(item.G_category_id, out var category_id) ? category_id - 1 : -1;
                        Editor_About.Text = item.G_about;
                    }
                }

            }
            catch (Exception exception)
            {
                // Any failure here, including a null groupList, is caught and discarded, so the
                // page still opens with whatever fields were filled before the failure.
                exception.ToString();
            }
        }
        private void CategoryPicker_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The cast throws if the handler is attached to something other than a Picker;
                // that exception is caught below.
                var picker = (Picker)sender;
                if (picker != null)
                {
                    var index = picker.SelectedIndex;
                    // The category sent to the server is the id, the picker index plus one, so the
                    // third entry is sent as "3", the id read in the constructor. The constructor's
                    // prefill already fires this handler.
                    selectedCatigories = (index + 1).ToString();
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void Editor_About_OnTextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Posts form-encoded fields with type general_settings and returns "success" only when
        /// api_status reads "200". Every other outcome returns "Error Update group", which
        /// Btn_Update_OnClicked detects by looking for the word "Error". That covers another
        /// status, a non-2xx response and a reply without api_status.
        /// </summary>
        public static async Task<string> update_groups_Http(string data_group)
        {
            try
            {
                using (var client = new HttpClient())
                {
                    var dict = new Dictionary<string, string>
                    {
                        {"user_id", Settings.User_id},
                        {"s", Settings.Session},
                        {"group_id", group_id},
                        {"type", "general_settings"},
                        {"data", data_group}
                    };

                    //get the form content object
                    var content = new FormUrlEncodedContent(dict);

                    //send post request
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=u_group", content);

                    // Throws on a non-2xx status, which the catch turns into the error string.
                    response.EnsureSuccessStatusCode();
                    var responseContent = response.Content;

                    //Get Respond as string
                    var responseString = await responseContent.ReadAsStringAsync();

                    //check Api Status
                    var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString);
                    // Indexing throws KeyNotFoundException when api_status is absent. ToString
                    // makes a numeric 200 and a string "200" compare the same.
                    var status = json["api_status"].ToString();
                    if (status == "200")
                    {

                        return "success";

                    }
                    else
                    {
                        //Error
                        return "Error Update group";
                    }
                }
            }
            catch (Exception exception)
            {
                exception.ToString();

                return "Error Update group";
            }
        }

        /// <summary>
        /// Checks connectivity, shows a loading mask and sends the fields. It then shows success or
        /// error, and on success updates the in-memory list and the local database before popping
        /// the page.
        /// </summary>
        private async void Btn_Update_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // Requires an IDevice to be registered with the XLabs resolver; otherwise the
                // resolve fails and the catch shows an error.
                var device = Resolver.Resolve<IDevice>();
                if (device.Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                    UserDialogs.Instance.Toast(AppResources.Label_CheckYourInternetConnection);
                else
                {
                    UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.None);
                    // Serialized as a single JSON string into the "data" form field; empty entry
                    // fields may serialize as null.
                    var data = new Dictionary<string, string>
                    {
                        { "group_name", Txt_Group_name.Text},
                        { "group_title", Txt_Group_title.Text },
                        { "about", Editor_About.Text },
                        { "group_category", selectedCatigories }
                    };

                    var result = await update_groups_Http(JsonConvert.SerializeObject(data));

                    if (string.IsNullOrEmpty(result))
                    {
                        UserDialogs.Instance.HideLoading();
                        UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                        await Navigation.PopAsync(true);
                    }
                    else
                    {
                        //error || success

                        if (result.Contains("Error"))
                        {
                            // An error result only shows a message; the page is still popped
                            // below.
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.ShowSuccess(AppResources.Label2_Done, 2000);
                            // Matches the open groups list by CommunityID. If the group is not in
                            // that list, only the local database row is written.
                            var resultItem = Timeline_Pages.DefaultPages.GroupsListPage.GroupsListItems.FirstOrDefault(a => a.CommunityID == group_id);
                            if (resultItem != null)
                            {
                                resultItem.CommunityID = group_id;
                                resultItem.CommunityName = Txt_Group_name.Text;
                                resultItem.CommunityType = "Groups";
                                resultItem.CommunityTypeID = selectedCatigories;
                                // SelectedItem is null when no category is picked; the label is
                                // then left empty.
                                resultItem.CommunityTypeLabel = Picker_Category.SelectedItem?.ToString();
                            }
                            var comFunc = new CommunitiesFunction();
                            // Writes the updated values through CommunitiesFunction, with the same
                            // fields given to the list entry; the helper is disposed right after.
                            comFunc.InsertCommunities(new CommunitiesDB
                            {
                                CommunityID = group_id,
                                CommunityName = Txt_Group_name.Text,
                                CommunityType = "Groups",
                                CommunityTypeID = selectedCatigories,
                                CommunityTypeLabel = Picker_Category.SelectedItem?.ToString()
                            });
                            comFunc.Dispose();
                        }

                        // Reached for both error and success results, so the page closes either
                        // way; only an exception keeps it open.
                        await Navigation.PopAsync(true);
                    }
                }

            }
            catch (Exception ex)
            {
                UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                ex.ToString();
            }
        }

        /// <summary>
        /// Hold the local path of the most recently picked cover and avatar. They are set as soon
        /// as the upload starts, whatever its outcome.
        /// </summary>
        public static String Coverimage, Avatarimage;
        private async void UploadAvatar_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // Initialize is awaited before IsPickPhotoSupported is read.
                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                       await DisplayAlert(AppResources.Label2_Oops, AppResources.Label2_You_Cannot_pick_an_image, AppResources.Label_OK);
                    return;
                }

                var file = await CrossMedia.Current.PickPhotoAsync();


                // PickPhotoAsync gives null when the user cancels, and the handler then does
                // nothing.
                if (file == null)
                    return;

                var device = Resolver.Resolve<IDevice>();
                if (device.Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                    await DisplayAlert(AppResources.Label_CannotUpload, AppResources.Label_CheckYourInternetConnection, AppResources.Label_OK);
                else
                {
                    // The whole image is read into memory only so GetMimeType can inspect its
                    // bytes; the upload opens a new stream with file.GetStream().
                    var streamReader = new StreamReader(file.GetStream());
                    byte[] imageData = null;

                    using (var memstream = new MemoryStream())
                    {
                        streamReader.BaseStream.CopyTo(memstream);
                        imageData = memstream.ToArray();
                    }
                    streamReader.Dispose();
                    var MimeTipe = MimeType.GetMimeType(imageData, file.Path);
                    // The upload is started without being awaited, so the handler returns at once
                    // and UploadPhoto's result string is never shown.
                    Task.Factory.StartNew(() => UploadPhoto(file.GetStream(), file.Path, MimeTipe, "avatar").ConfigureAwait(false));
                    Avatarimage = file.Path;
                }
            }

            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Same flow as UploadAvatar_OnClicked, but the upload is tagged "cover" and the path is
        /// stored in Coverimage.
        /// </summary>
        private async void UploadCover_OnClicked(object sender, EventArgs e)
        {
            try
            {
                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert(AppResources.Label2_Oops, AppResources.Label2_You_Cannot_pick_an_image, AppResources.Label_OK);
                    return;
                }

                var file = await CrossMedia.Current.PickPhotoAsync();


                if (file == null)
                    return;

                var device = Resolver.Resolve<IDevice>();
                if (device.Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                    await DisplayAlert(AppResources.Label_CannotUpload, AppResources.Label_CheckYourInternetConnection, AppResources.Label_OK);
                else
                {

                    var streamReader = new StreamReader(file.GetStream());
                    byte[] imageData = null;

                    using (var memstream = new MemoryStream())
                    {
                        streamReader.BaseStream.CopyTo(memstream);
                        imageData = memstream.ToArray();
                    }
                    streamReader.Dispose();
                    var MimeTipe = MimeType.GetMimeType(imageData, file.Path);
                    // image_type "cover" tells the server which of the two images this upload
                    // replaces.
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
        /// Sends one multipart POST with type avatar_cover. It returns the localized success label
        /// when api_status is "200" and the localized error label otherwise, including on any
        /// exception.
        /// </summary>
        public async Task<string> UploadPhoto(Stream stream, string image, string Mimetype, string image_type)
        {
            try
            {
                // The file name sent is the last segment of the path, e.g.
                // "/storage/Pictures/a.jpg" becomes "a.jpg".
                string LastelementInArray = image.Split('/').Last();

                var fileContent = new StreamContent(stream);

                // The file part is named "image", with the picked file's name and MIME type in its
                // headers.
                fileContent.Headers.ContentDisposition =
                    new ContentDispositionHeaderValue("image")
                    {
                        FileName = LastelementInArray,
                        Name = "image"
                    };

                //set correct type in content type
                fileContent.Headers.ContentType = new MediaTypeHeaderValue(Mimetype);

                // The data field carries a fixed JSON object serialized as {"user":"test"}.
                var data = new Dictionary<string, string>
                {
                    { "user", "test" },
                };

                var dataJson = JsonConvert.SerializeObject(data);

                var client = new HttpClient();
                var formData = new MultipartFormDataContent();
                {

                    var dict = new Dictionary<string, string>
                    {
                        {"user_id", Settings.User_id},
                        {"s", Settings.Session},
                        {"group_id", group_id},
                        {"type", "avatar_cover"},
                        {"image_type", image_type},
                        {"data", dataJson}
                    };

                    // Each text field becomes its own form part, and the image part is added after
                    // them.
                    foreach (var keyValuePair in dict)
                        formData.Add(new StringContent(keyValuePair.Value), keyValuePair.Key);
                    formData.Add(fileContent);
                }

                // BaseAddress lets the relative API path below resolve against Settings.Website.
                client.BaseAddress = new Uri(Settings.Website);

                // .Result waits for the HTTP response before the body is read asynchronously.
                // ConfigureAwait(false) lets the rest run off the UI thread, and nothing after it
                // touches the UI.
                var responseString = await client.PostAsync("/app_api.php?application=phone&type=u_group", formData).Result.Content.ReadAsStringAsync().ConfigureAwait(false);
                var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(responseString);
                // Same status check as update_groups_Http; a missing api_status throws and yields
                // the error label.
                var status = json["api_status"].ToString();
                if (status == "200")
                {
                    return AppResources.Label3_Success;

                }
                else
                {
                    return AppResources.Label_Error;
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
                return AppResources.Label_Error;
            }
        }
    }
}
