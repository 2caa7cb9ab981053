/*
 * Shows a scrolling list of events loaded from the site's app API, and links to pages for creating
 * events and for the user's own events. The two static collections hold the loaded items and are
 * shared by every instance of the page, so a new page binds to items already loaded instead of
 * fetching again. GetLatestEvents posts the user id, session and an offset, then parses the
 * "events" and "my_events" arrays into those collections, skipping ids already present. An empty
 * offset asks for the first page and clears the main list. Scrolling near the end calls it again
 * with the last item's id, and pull-to-refresh starts over from the empty offset.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalviVex.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using ZalviVex.Classes;
using XLabs.Ioc;
using ZalviVex.Dependencies;
using ZalviVex.Languish;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
 

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Events_Page : ContentPage
    {
        
        /// <summary>
        /// Static, so it outlives any one page and is shared by all instances. ListViewEvents binds
        /// to this collection directly, so items added or cleared later show up without rebinding.
        /// </summary>
        public static ObservableCollection<Classes.Events>
            EventsListItems = new ObservableCollection<Classes.Events>();
        
        /// <summary>
        /// Filled from the "my_events" array. Nothing in this page clears it, so it keeps items
        /// across reloads, and only the id check stops the same event from being added twice.
        /// </summary>
        public static ObservableCollection<Classes.Events>
            MyEventsListItems = new ObservableCollection<Classes.Events>();
        
        /// <summary>
        /// Binds to the shared list when earlier loads left items in it. Otherwise it shows the
        /// spinner and starts a first load, which is not awaited, so the constructor returns before
        /// any data arrives.
        /// </summary>
        public Events_Page()
        {
            try
            {
                // Creates the XAML-named controls, such as ListViewEvents and EmptyPage. It must
                // run before any of them are touched below.
                InitializeComponent();
                 
                //Load page
                if (EventsListItems.Count > 0)
                {
                    //Show Source
                    ListViewEvents.ItemsSource = EventsListItems;
                    ListViewEvents.IsRefreshing = false;
                }
                else
                {
                    //Show Loading
                    ListViewEvents.IsRefreshing = true;

                    //Get events
                    GetLatestEvents("");
                }
               
            }
            catch (Exception e)
            {
                // The exception text is built and then discarded. Nothing is logged or shown, and
                // the page only stops the spinner.
                e.ToString();

                // If InitializeComponent itself threw, ListViewEvents may be null here, and this
                // line throws out of the constructor.
                ListViewEvents.IsRefreshing = false;
                ListViewEvents.EndRefresh();
            }
        }

        #region Item Events

        //Event Item Selected
        private void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Items that are not Classes.Events are ignored, so a tap on them does nothing.
                var item = e.Item as Classes.Events;
                if (item != null)
                {
                    // The push is not awaited, so the catch below sees only exceptions thrown
                    // before the navigation task starts.
                    Navigation.PushAsync(new Event_info_page(item));
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        
        /// <summary>
        /// The offset is either empty, for a first load, or the id of the last loaded event, for
        /// the next page. Every failure is caught inside, so callers never see an exception. The
        /// spinner is always stopped and the list bound, except in the offline branch, which only
        /// stops the spinner.
        /// </summary>
        public async Task GetLatestEvents(string offset)
        {
            try
            {
                var device = Resolver.Resolve<IDevice>();
                // When offline, no request is made and the offline panel replaces the list.
                if (device.Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                {
                    // Only a first load shows the spinner. Paged loads fetch more rows without the
                    // pull-to-refresh indicator.
                    if (offset == "")
                    {
                        //Show Loading
                        ListViewEvents.IsRefreshing = true;
                    }
                    // Hides any earlier empty or offline panel before the request, so the list is
                    // visible while it loads.
                    ListViewEvents.IsVisible = true;
                    EmptyPage.IsVisible = false;
                    //##############  Load more ##############
                    try
                    {
                        // A new HttpClient is made for each call and disposed when the block ends.
                        using (var client = new HttpClient())
                        {
                            // Sent as a form-encoded POST body. The empty offset is still sent as
                            // a key with an empty value.
                            var content = new FormUrlEncodedContent(new[]
                            {
                                new KeyValuePair<string, string>("user_id", Settings.User_id),
                                new KeyValuePair<string, string>("s", Settings.Session),
                                new KeyValuePair<string, string>("offset", offset),
                            });
                            var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=get_events", content);
                            // A non-success HTTP status throws here, which skips all parsing and
                            // the empty check. The inner catch then only stops the spinner and
                            // rebinds the current list.
                            response.EnsureSuccessStatusCode();
                            // The rest of this method continues on the UI thread, which fills the
                            // bound lists and sets the list view.
                            var json = await response.Content.ReadAsStringAsync();
                            //decode message and get status code
                            var apiStatus = JsonConvert.DeserializeObject<Dictionary<string, object>>(json)["api_status"].ToString();
                            // Any status other than "200" skips parsing but still reaches the
                            // empty check below. With an empty list, the empty-events panel
                            // appears. A missing "api_status" key throws instead, and the inner
                            // catch handles it.
                            if (apiStatus == "200")
                            {
                                //Get JSON Result
                                JObject Results = JObject.Parse(json);

                                // SelectToken returns null when "events" is absent. The ToString
                                // call then throws, so nothing from this response is added.
                                JArray EventsJsonResults = JArray.Parse(Results.SelectToken("events").ToString());
                                // Only a first load (empty offset) clears the list. Paged loads
                                // append. An empty first-load result empties the list, so the
                                // empty panel shows below.
                                if (offset == "") //First load
                                {
                                    //clear old list position
                                    EventsListItems.Clear();
                                }
                                // Items are appended in the order the server sends them, so paging
                                // relies on the last array element being the one whose id becomes
                                // the next offset.
                                if (EventsJsonResults.Count > 0)
                                {
                                    foreach (var item in EventsJsonResults)
                                    {
                                        // Each field is read with the JToken indexer. A missing
                                        // key yields null, and ToString then throws, which ends
                                        // the whole loop and drops the remaining items.
                                        var id = item["id"].ToString();
                                        var title = item["name"].ToString();
                                        var location = item["location"].ToString();
                                        var description = item["description"].ToString();
                                        var start_date = item["start_date"].ToString();
                                        var start_time = item["start_time"].ToString();
                                        var end_date = item["end_date"].ToString();
                                        var end_time = item["end_time"].ToString();
                                        var poster_id = item["poster_id"].ToString();
                                        var cover = item["cover"].ToString();
                                        var is_going = item["is_going"].ToString();
                                        var is_interested = item["is_interested"].ToString();
                                        var going_count = item["going_count"].ToString();
                                        var interested_count = item["interested_count"].ToString();
                                        var url = item["url"].ToString();

                                        //For user_data
                                        var get_user = item["user_data"];
                                        // last_name and avatar are read here but are not stored in
                                        // the item built below.
                                        var name = get_user["name"].ToString();
                                        var last_name = get_user["last_name"].ToString();
                                        var avatar = get_user["avatar"].ToString();
                                        var profile_url = get_user["url"].ToString();
                                                                                    
                                        // Parsed with the current culture. A start_date it cannot
                                        // read throws FormatException, which the outer handlers
                                        // catch, so later items are lost as well.
                                        var date = DateTime.Parse(start_date);
                                        // Day then month, two digits each. For example, day 7 of
                                        // month 3 becomes "07/03", and this is what
                                        // start_date_Sorted holds.
                                        var dayMonth = date.ToString("dd/MM");

                                        // A linear search on the string id, so a duplicate from an
                                        // overlapping page is skipped and not replaced. Each
                                        // lookup scans the whole list.
                                        var check = EventsListItems.FirstOrDefault(a => a.id == id);
                                        if (check == null)
                                        {
                                            // Name, description and location go through
                                            // Controls.Functions.DecodeString before display. The
                                            // cover image is cached for two days, since
                                            // TimeSpan(2,0,0,0) means 2 days. A cover that is not
                                            // an absolute URI makes new Uri throw.
                                            EventsListItems.Add(new Classes.Events()
                                            {
                                                start_date = start_date,
                                                description = Controls.Functions.DecodeString(description),
                                                Title = Controls.Functions.DecodeString(title),
                                                BackgroundImage = new UriImageSource() { Uri = new Uri(cover), CachingEnabled = true, CacheValidity = new TimeSpan(2, 0, 0, 0) },
                                                start_date_Sorted = dayMonth,
                                                Start_Time = start_time,
                                                end_date = end_date,
                                                end_time = end_time,
                                                Going = going_count,
                                                Intersted = interested_count,
                                                id = id,
                                                is_going = is_going,
                                                is_interested = is_interested,
                                                Place = Controls.Functions.DecodeString(location),
                                                poster_id = poster_id,
                                                name = name,
                                                Profile_url = profile_url,
                                                Url = url
                                            });
                                        }
                                    }
                                }

                                // Parsed only after the "events" loop finishes, so a failure in
                                // that loop means "my_events" is never read. A missing "my_events"
                                // key throws here, after the events have already been added.
                                JArray MyEventsJsonResults = JArray.Parse(Results.SelectToken("my_events").ToString());
                                if (MyEventsJsonResults.Count > 0)
                                {
                                    foreach (var item in MyEventsJsonResults)
                                    {
                                        var id = item["id"].ToString();
                                        var title = item["name"].ToString();
                                        var location = item["location"].ToString();
                                        var description = item["description"].ToString();
                                        var start_date = item["start_date"].ToString();
                                        var start_time = item["start_time"].ToString();
                                        var end_date = item["end_date"].ToString();
                                        var end_time = item["end_time"].ToString();
                                        var poster_id = item["poster_id"].ToString();
                                        var cover = item["cover"].ToString();
                                        // These items carry is_owner instead of is_going, so going
                                        // state is not set for entries in MyEventsListItems.
                                        var is_owner = item["is_owner"].ToString();
                                        // Defaults used when the count keys are missing from a
                                        // "my_events" entry.
                                        var going_count = "";
                                        var interested_count = "";
                                        // If going_count is present but interested_count is
                                        // missing, going_count keeps its value and
                                        // interested_count stays empty. Only this pair of reads is
                                        // guarded like this.
                                        try
                                        {
                                            going_count = item["going_count"].ToString();
                                            interested_count = item["interested_count"].ToString();
                                        }
                                        catch (Exception exception)
                                        {
                                            exception.ToString();
                                        }
                                        
                                        var is_interested = item["is_interested"].ToString();
                                        var url = item["url"].ToString();

                                        //For user_data
                                        var get_user = item["user_data"];
                                        var name = get_user["name"].ToString();
                                        var avatar = get_user["avatar"].ToString();
                                        var profile_url = get_user["url"].ToString();

                                        var date = DateTime.Parse(start_date);
                                        var dayMonth = date.ToString("dd/MM");

                                        // The same id check as above, but against
                                        // MyEventsListItems, so an event can appear in both
                                        // collections.
                                        var check = MyEventsListItems.FirstOrDefault(a => a.id == id);
                                        if (check == null)
                                        {
                                            MyEventsListItems.Add(new Classes.Events()
                                            {
                                                start_date = start_date,
                                                description = Controls.Functions.DecodeString(description),
                                                Title = Controls.Functions.DecodeString(title),
                                                BackgroundImage = new UriImageSource() { Uri = new Uri(cover), CachingEnabled = true, CacheValidity = new TimeSpan(2, 0, 0, 0) },
                                                start_date_Sorted = dayMonth,
                                                Start_Time = start_time,
                                                end_date = end_date,
                                                end_time = end_time,
                                                Going = going_count,
                                                Intersted = interested_count,
                                                id = id,
                                                is_owner = is_owner,
                                                Place = Controls.Functions.DecodeString(location),
                                                poster_id = poster_id,
                                                name = name,
                                                Profile_url = profile_url,
                                                Url = url
                                            });
                                        }
                                    }
                                }
                            }
                        }
                        //############# Check Data #############
                        if (EventsListItems.Count == 0) //No Data
                        {
                            //Show Empty
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                // The empty check looks only at EventsListItems. A response with
                                // "my_events" entries but no "events" entries still shows the
                                // empty-events panel.
                                ListViewEvents.IsVisible = false;
                                EmptyPage.IsVisible = true;
                                Icon_page.Text = "\uF073";
                                Lbl_Empty.Text = AppResources.Label2_Empty_Events;
                                Lbl_NoData.Text = AppResources.Label2_no_events_to_view;
                                EventButton.IsVisible = true;
                            });
                        }
                        else //yesData
                        {
                            // The UI updates here are queued to the main thread with
                            // BeginInvokeOnMainThread, while the lines after this block set
                            // ListViewEvents properties directly.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                ListViewEvents.IsVisible = true;
                                EmptyPage.IsVisible = false;
                            });
                        }
                        
                        // Reached after both a successful parse and a non-"200" status. It stops
                        // the spinner, sets the page title and binds the list.
                        ListViewEvents.IsRefreshing = false;
                        Title = AppResources.Label_Events;
                        ListViewEvents.ItemsSource = EventsListItems;
                        ListViewEvents.EndRefresh();
                    }
                    catch (Exception ex)
                    {
                        // Resets the list state after a request, status or parse failure. It does
                        // not change which of the list or the empty panel is visible.
                        ListViewEvents.IsRefreshing = false;
                        ListViewEvents.ItemsSource = EventsListItems;
                        ListViewEvents.EndRefresh();
                        ex.ToString();
                    }
                }
                else //no internet
                {
                    // Offline branch: it shows the offline panel and hides the create-event
                    // button, since that button would need the network.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ListViewEvents.IsVisible = false;
                        EmptyPage.IsVisible = true;
                        Icon_page.Text = "\uF119";
                        Lbl_Empty.Text = AppResources.Label_Offline_Mode;
                        Lbl_NoData.Text = AppResources.Label_CheckYourInternetConnection;
                        EventButton.IsVisible = false;
                    });

                    ListViewEvents.IsRefreshing = false;
                    ListViewEvents.EndRefresh();
                }
            }
            catch (Exception e)
            {
                e.ToString();

                ListViewEvents.IsRefreshing = false;
                ListViewEvents.ItemsSource = EventsListItems;
                ListViewEvents.EndRefresh();
            }
        }

        #region Events

        /// <summary>
        /// Opens the page for adding a new event. The push is not awaited.
        /// </summary>
        private void AddEvents_OnClicked(object sender, EventArgs e)
        {
            try
            { 
                Navigation.PushAsync(new Add_New_Event());
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        #endregion


        /// <summary>
        /// Paging trigger that fires as each row appears. Being async void, any exception that the
        /// catch here does not handle cannot be observed by the caller.
        /// </summary>
        private async void ListViewEvents_OnItemAppearing(object sender, ItemVisibilityEventArgs e)
        {
            try
            {
                 var item = e.Item as Classes.Events;
                // Loading is triggered when the second-to-last item appears. For example, with 10
                // items the row at index 8 starts the load. With fewer than two items the index is
                // negative, the catch below swallows the error, and no load starts.
                var pagingTrigger = EventsListItems[EventsListItems.Count - 2];
                var device = Resolver.Resolve<IDevice>();
                
                // Compares against that exact item, and only loads when online.
                if (item == pagingTrigger && device.Network.InternetConnectionStatus() != NetworkStatus.NotReachable)
                {
                    var last = EventsListItems[EventsListItems.Count - 1];
                    if (last == null)
                    {
                        return;
                    }

                    // The last item's id becomes the offset, so with 10 items the request asks for
                    // events after the one at index 9.
                    var offset = last.id;

                    // Awaited, but each new appearance of the trigger row can start another
                    // request, and the id check above is what stops duplicate rows.
                    await GetLatestEvents(offset);
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
        #endregion

         
        /// <summary>
        /// Opens the same add-event page as AddEvents_OnClicked and CreateEvent_OnClicked.
        /// </summary>
        private void OnCogIconTapped(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new Add_New_Event());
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
                // Pops this page from the navigation stack without awaiting it.
                Navigation.PopAsync();
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Opens the page for the user's own events, which is a separate page and not the
        /// MyEventsListItems collection bound here.
        /// </summary>
        private void MyEvent_OnClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new My_Event_Page());
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
    }

        /// <summary>
        /// The create-event button, which the empty-events panel shows and the offline panel hides.
        /// </summary>
        private void CreateEvent_OnClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PushAsync(new Add_New_Event());
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Pull-to-refresh handler. When online it reloads from the empty offset, which clears
        /// EventsListItems once a "200" response arrives.
        /// </summary>
        private void ListViewEvents_OnRefreshing(object sender, EventArgs e)
        {
            try
            {
                var device = Resolver.Resolve<IDevice>();
                // This offline check repeats the one inside GetLatestEvents, so when offline no
                // request starts at all.
                if (device.Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                {
                    // The web view cache is cleared only in the offline case, through the platform
                    // IMethods service.
                    Xamarin.Forms.DependencyService.Get<IMethods>().ClearWebViewCache();
                    //No Internet
                    ListViewEvents.IsVisible = false;
                    EmptyPage.IsVisible = true;
                    Icon_page.Text = "\uF119";
                    Lbl_Empty.Text = AppResources.Label_Offline_Mode;
                    Lbl_NoData.Text = AppResources.Label_CheckYourInternetConnection;
                    EventButton.IsVisible = false;

                    ListViewEvents.IsRefreshing = false;
                    ListViewEvents.EndRefresh();

                }
                else
                {
                    // Shows the list before the reload. GetLatestEvents sets the spinner itself
                    // and is not awaited.
                    ListViewEvents.IsVisible = true;
                    EmptyPage.IsVisible = false;

                    //Get events
                    GetLatestEvents("");
                }
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
