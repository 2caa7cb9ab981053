/*
 * Shows stories in two lists: a fixed one-row list whose entry opens story creation, and a list
 * filled from the server's get_stories API. GetStoryRequest posts the user id and session,
 * rebuilds the shared static StoriesListCollection from the JSON reply and drives the refresh
 * indicator of AddStoryListview. When the page appears after Story_Page has set Trachdata, that
 * story is taken out of the list, the server is asked to delete it, and Trachdata is cleared.
 * Tapping a story opens a video, single or carousel page, depending on what the story holds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Dependencies;
using ZalviVex.Languish;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Tabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Status_Page : ContentPage
    {
        /// <summary>
        /// Static, so every Status_Page instance shares the same loaded stories; the list stays
        /// filled between page instances and is reset only inside GetStoryRequest after a 200
        /// reply.
        /// </summary>
        public static ObservableCollection<Story> StoriesListCollection = new ObservableCollection<Story>();
        /// <summary>
        /// Holds the single "Add New" entry; being static, it outlives the page, which is why the
        /// constructor checks before adding.
        /// </summary>
        public static ObservableCollection<Story> AddStoryList = new ObservableCollection<Story>();
        public Status_Page()
        {
            try
            {
                InitializeComponent();
                
                // Because the list is shared, this lookup by Title keeps a second page instance
                // from adding a second "Add New" row.
                Story checkStory = AddStoryList.FirstOrDefault(a => a.Title == "Add New");
                if (checkStory == null)
                {
                    // ID and User_id both take Settings.User_id; the tap handler recognises this
                    // row only by its Title containing "Add New".
                    AddStoryList.Add(new Story { Thumbnail = "G_Add_ProUsers.png", ID = Settings.User_id , User_id = Settings.User_id, Title = "Add New", Description = "Add New", Is_Owner = "True",User_Name = AppResources.Label2_Add_Story});
                }
                AddStoryListview.ItemsSource = AddStoryList;
                // Not awaited, since a constructor cannot await; GetStoryRequest is async void and
                // catches its own errors, so the page finishes building while the load runs.
                GetStoryRequest();
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }
        }

        /// <summary>
        /// Loads stories: turns on the refresh indicator, waits two seconds, posts user_id and s to
        /// get_stories, and on an api_status of 200 rebuilds StoriesListCollection. Each path
        /// shown, including exceptions, ends with IsRefreshing set to false. As async void, callers
        /// cannot await it or see its errors.
        /// </summary>
        async public void GetStoryRequest()
        {
            try
            {
                AddStoryListview.IsRefreshing = true;
                await Task.Delay(2000);
                using (HttpClient client = new HttpClient())
                {
                    var values = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", Settings.User_id),
                        new KeyValuePair<string, string>("s", Settings.Session)
                    });
                    var response = await client.PostAsync(
                        Settings.Website + "/app_api.php?application=phone&type=get_stories", values);
                    // A non-success HTTP code throws here and is handled by the outer catch, which
                    // leaves the current list in place.
                    response.EnsureSuccessStatusCode();
                    var result = await response.Content.ReadAsStringAsync();
                    // Only api_status is read this way; the body is parsed again below with
                    // JObject to reach the stories array.
                    var status = JsonConvert.DeserializeObject<Dictionary<string, object>>(result)["api_status"];
                    if (status.ToString() == "200")
                    {
                        var storiesResponse = JObject.Parse(result);
                        JArray stories = JArray.Parse(storiesResponse.SelectToken("stories").ToString());
                        // The shown stories are replaced only once a new list has arrived; a failed
                        // request keeps them.
                        StoriesListCollection.Clear();
                        if (stories.Count > 0)
                            foreach (var data in stories)
                            {
                                string id = data["id"].ToString();

                                string userid = data["user_id"].ToString();

                                string title = data["title"].ToString();

                                string description = data["description"].ToString();

                                string thumbnail = data["thumbnail"].ToString();

                                string is_owner = data["is_owner"].ToString();

                                ////............................. images
                                List<ImageSource> _listofimages = new List<ImageSource>();
                                try
                                {
                                    JArray jsonObjectimage = JArray.Parse(data["images"].ToString());

                                    if (jsonObjectimage.Count > 0)
                                    {
                                        // The thumbnail is put first, but only when the images
                                        // array is non-empty. For example, a story with two images
                                        // gets three sources, while a story with no images keeps
                                        // an empty list, which the tap handler uses to choose
                                        // Story_Page. Each source is cached for two days.
                                        _listofimages.Add(new UriImageSource
                                        {
                                            Uri = new Uri(thumbnail),
                                            CachingEnabled = true,
                                            CacheValidity = new TimeSpan(2, 0, 0, 0)
                                        });
                                        foreach (var image in jsonObjectimage)
                                        {
                                            string imageurl = image["filename"].ToString();
                                            _listofimages.Add(new UriImageSource
                                            {
                                                Uri = new Uri(imageurl),
                                                CachingEnabled = true,
                                                CacheValidity = new TimeSpan(2, 0, 0, 0)
                                            });
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // A missing images field or a bad URL ends image loading for
                                    // this story only; sources added before the failure stay in
                                    // the list.
                                    Debug.WriteLine(exception);
                                }

                                ////............................. Videos
                                List<string> viedeos = new List<string>();
                                string videoname = "";
                                try
                                {
                                    JArray jsonObjectvideos = JArray.Parse(data["videos"].ToString());

                                    if (jsonObjectvideos.Count > 0)
                                    {
                                        foreach (var video in jsonObjectvideos)
                                        {
                                            videoname = video["filename"].ToString();
                                            string type = video["type"].ToString();
                                            // Every video goes into Listofvideos; filename
                                            // keeps the last one.
                                            viedeos.Add(videoname);
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // A missing videos field or entry ends video loading for this
                                    // story only; videoname keeps whatever value it had before the
                                    // failure.
                                    Debug.WriteLine(exception);
                                }
                                // Unlike images and videos, user_data is read without an inner
                                // try, so a missing field here throws to the outer catch. That
                                // stops the loop and leaves the stories added so far in the list.
                                var userdata = data["user_data"];
                                string name = userdata["name"].ToString();
                                string avatar = userdata["avatar"].ToString();
                                string url = userdata["url"].ToString();


                                // After the Clear above, this check only skips an id that appears
                                // more than once in the same reply; the first occurrence wins.
                                Story checkStory = StoriesListCollection.FirstOrDefault(a => a.ID == id);
                                if (checkStory == null)
                                {
                                    // filename is non-empty only when the story had at least one
                                    // video; StoryListview_OnItemTapped uses it to pick the video
                                    // page.
                                    StoriesListCollection.Add(new Story
                                    {
                                        Thumbnail = new UriImageSource
                                        {
                                            Uri = new Uri(thumbnail),
                                            CachingEnabled = true,
                                            CacheValidity = new TimeSpan(2, 0, 0, 0)
                                        },
                                        User_avatar = new UriImageSource
                                        {
                                            Uri = new Uri(avatar),
                                            CachingEnabled = true,
                                            CacheValidity = new TimeSpan(2, 0, 0, 0)
                                        },
                                        ID = id,
                                        User_id = userid,
                                        Title = Functions.StringNullRemover(title),
                                        Description = description,
                                        Is_Owner = is_owner,
                                        User_Name = name,
                                        ListofImages = _listofimages,
                                        Listofvideos = viedeos,
                                        filename = videoname,
                                    });
                                }


                            }
                        // The same collection instance is assigned each time, so later Clear and
                        // Add calls update the view through ObservableCollection notifications.
                        StoryListview.ItemsSource = StoriesListCollection;
                        AddStoryListview.IsRefreshing = false;


                    }
                    else
                    {
                        // A non-200 status leaves the list as it was and only stops the indicator.
                        AddStoryListview.IsRefreshing = false;
                    }
                }
               
                
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
                 AddStoryListview.IsRefreshing = false;
            }
        }


        /// <summary>
        /// Static and async void, so the caller does not wait for it. It reads
        /// Story_Page.Trachdata.ID while building the form, before its first await, so
        /// Status_Page_OnAppearing can null Trachdata right after the call.
        /// </summary>
        async public static void delete_story_Http()
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    var values = new FormUrlEncodedContent(new[]
                    {
                        new KeyValuePair<string, string>("user_id", Settings.User_id),
                        new KeyValuePair<string, string>("s", Settings.Session),
                        new KeyValuePair<string, string>("story_id",Story_Page.Trachdata.ID),
                    });
                    // The story is already off the list; a refused or failed delete is told to the
                    // user, and the next refresh shows the story again.
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=delete_story", values);
                    // An HTTP failure throws to the catch below, which shows the same error alert
                    // as a non-200 api_status.
                    response.EnsureSuccessStatusCode();
                    var result = await response.Content.ReadAsStringAsync();
                    var status = JsonConvert.DeserializeObject<Dictionary<string, object>>(result)["api_status"];
                    if (status.ToString() != "200")
                        DependencyService.Get<IMessage>().LongAlert(AppResources.Label_Error);
                }
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
                DependencyService.Get<IMessage>().LongAlert(AppResources.Label_Error);
            }
        }
        
        
        /// <summary>
        /// Runs each time the page appears. A set Trachdata marks a story for deletion: it is
        /// removed locally first, then deleted on the server, then cleared so the next appearance
        /// does not delete it again.
        /// </summary>
        private void Status_Page_OnAppearing(object sender, EventArgs e)
        {
            try
            {

                if (Story_Page.Trachdata != null)
                {

                    Story checkStory = StoriesListCollection.FirstOrDefault(a => a.ID == Story_Page.Trachdata.ID);
                    if (checkStory != null)
                    {
                        StoriesListCollection.Remove(checkStory);
                    }
                    StoryListview.ItemsSource = StoriesListCollection;
                    delete_story_Http();
                    // Must follow the call: delete_story_Http has already read the ID
                    // synchronously, and clearing Trachdata earlier would make that read throw
                    // into its catch and show the error alert.
                    Story_Page.Trachdata = null;
                }
                else
                {
                    StoryListview.ItemsSource = StoriesListCollection;
                }
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }

        }

        /*Tap Story List */
        void AddStoryListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing the selection keeps no row highlighted; taps are handled in
                // AddStoryListview_OnItemTapped. This raises ItemSelected again with a null item,
                // which only repeats the clear.
                AddStoryListview.SelectedItem = null;
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }
        }

        /*go to Create Story*/
        async void AddStoryListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                Story item = e.Item as Story;
                // The "Add New" row from the constructor matches here; Contains would also accept
                // any other title that includes the phrase.
                if (item != null && item.Title.Contains("Add New"))
                {
                    await Navigation.PushAsync(new Create_Story());
                }

            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }
        }


        /*Tap Story List */
        void StoryListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                StoryListview.SelectedItem = null;
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }
        }

        /*Go To story page */
        async void StoryListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var item = e.Item as Story;

                if (item != null)
                {
                    // Order of checks: a story with any video opens the video page even if it also
                    // has images; otherwise an empty image list opens Story_Page and any images
                    // open the carousel.
                    if (!string.IsNullOrEmpty(item.filename))
                    {
                        await Navigation.PushAsync(new Storyvideos_Page(item));
                    }
                    else if (item.ListofImages.Count == 0)
                    {
                        await Navigation.PushAsync(new Story_Page(item));
                    }
                    else
                    {
                        await Navigation.PushAsync(new Story_Carousel_Page(item));
                    }
                }
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }
        }

        //refris story request
        void AddStoryListview_OnRefreshing(object sender, EventArgs e)
        {
            // Without a reachable network the request is skipped, and the indicator is turned off
            // here because GetStoryRequest does not run to turn it off.
            if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
            {
                DependencyService.Get<IMessage>().LongAlert(AppResources.Label_CheckYourInternetConnection);
                AddStoryListview.IsRefreshing = false;
                return;
            }

            GetStoryRequest();
        }
    }
}
