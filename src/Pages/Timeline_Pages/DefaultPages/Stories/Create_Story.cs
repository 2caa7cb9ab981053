/*
 * Story creation screen built in code. The pick button stores the chosen picture in _file and
 * previews it; the create button reads that file, works out its MIME type and uploads it with the
 * title and description through Create_Story_Http. A returned api_status of "200" shows success
 * and closes the page, and anything else shows an error. The upload method is static and takes a
 * stream, path and MIME type, so it does not use this page's fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using ZalviVex.Controls;
using ZalviVex.Languish;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    public class Create_Story : ContentPage
    {
        /// <summary>
        /// Set only by a successful pick and read by the create handler; a later pick replaces it.
        /// </summary>
        private MediaFile _file;
        private readonly Image StoryImage;
        private readonly Entry Txt_Title;
        private readonly Editor Editor_description;

        public Create_Story()
        {
            Title = AppResources.Label2_Add_Story;

            StoryImage = new Image { HeightRequest = 200, Aspect = Aspect.AspectFit };

            var pickButton = new Button { Text = AppResources.Label3_Choose_Image };
            pickButton.Clicked += PickButton_OnClicked;

            Txt_Title = new Entry { Placeholder = AppResources.Label3_Title };
            Editor_description = new Editor { Placeholder = AppResources.Label3_Description, HeightRequest = 100 };

            var createButton = new Button { Text = AppResources.Label2_creatButton };
            // The style is looked up by key as a dynamic resource, so it follows later changes to
            // the app's resources.
            createButton.SetDynamicResource(VisualElement.StyleProperty, "PrimaryActionButtonStyle");
            createButton.Clicked += CreateButton_OnClicked;

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = new Thickness(10),
                    Children = { StoryImage, pickButton, Txt_Title, Editor_description, createButton }
                }
            };
        }

        private async void PickButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // The media plugin is initialized before its IsPickPhotoSupported flag is read.
                await CrossMedia.Current.Initialize();

                if (!CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert(AppResources.Label2_Oops, AppResources.Label2_You_Cannot_pick_an_image, AppResources.Label_OK);
                    return;
                }

                var file = await CrossMedia.Current.PickPhotoAsync();

                // Cancelling the picker gives null, which keeps the earlier picture and preview.
                if (file == null)
                    return;

                _file = file;
                StoryImage.Source = ImageSource.FromFile(file.Path);
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private async void CreateButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                {
                    // The whole file is read into memory only to feed the byte checks in
                    // GetMimeType.
                    byte[] imageData;
                    using (var memstream = new MemoryStream())
                    {
                        using (var stream = _file.GetStream())
                            stream.CopyTo(memstream);
                        imageData = memstream.ToArray();
                    }
                    var MimeTipe = MimeType.GetMimeType(imageData, _file.Path);

                    UserDialogs.Instance.ShowLoading(AppResources.Label_Loading, MaskType.Black);
                    // A second GetStream opens the file again for the upload, because the first
                    // stream was read to its end and disposed.
                    var status = await Create_Story_Http(_file.GetStream(), _file.Path, MimeTipe, Txt_Title.Text, Editor_description.Text);
                    UserDialogs.Instance.HideLoading();

                    // Success is judged on api_status alone, compared as text.
                    if (status == "200")
                    {
                        UserDialogs.Instance.ShowSuccess(AppResources.Label2_Done, 2000);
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
                UserDialogs.Instance.ShowError(AppResources.Label_Error, 2000);
                exception.ToString();
            }
        }

        /// <summary>
        /// Sends the picture with the title and description as a multipart form; returns the
        /// api_status, or "" when the request fails.
        /// </summary>
        public static async Task<string> Create_Story_Http(Stream stream, string image, string Mimetype, string title, string description)
        {
            try
            {
                var fileContent = new StreamContent(stream);
                // The part's name is "image" and its file name is the text after the last '/', so
                // "/DCIM/a.jpg" gives "a.jpg"; a path with no '/' is sent whole.
                fileContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("image")
                {
                    FileName = image.Split('/').Last(),
                    Name = "image"
                };
                fileContent.Headers.ContentType = new MediaTypeHeaderValue(Mimetype);

                using (var client = new HttpClient())
                using (var formData = new MultipartFormDataContent())
                {
                    var dict = new Dictionary<string, string>
                    {
                        {"user_id", Settings.User_id},
                        {"s", Settings.Session},
                        {"title", title},
                        {"description", description}
                    };

                    foreach (var keyValuePair in dict)
                        formData.Add(new StringContent(keyValuePair.Value ?? ""), keyValuePair.Key);
                    formData.Add(fileContent);

                    // The leading slash makes the request path root-relative, so any path part of
                    // Settings.Website is dropped and only its scheme and host are kept.
                    client.BaseAddress = new Uri(Settings.Website);
                    var response = await client.PostAsync("/app_api.php?application=phone&type=create_story", formData);
                    // A non-success HTTP status throws, and the catch returns "".
                    response.EnsureSuccessStatusCode();
                    var content = await response.Content.ReadAsStringAsync();
                    var fetch = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                    // A reply without api_status also throws and ends in "".
                    return fetch["api_status"].ToString();
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
                return "";
            }
        }
    }
}
