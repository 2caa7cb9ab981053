/*
 * Shows a list of movies downloaded from the site's app API, with pull-to-refresh, an empty or
 * offline placeholder, and a player page opened on tap. The movies live in a static observable
 * collection shared by every instance of the page, so a new page reuses what is already loaded and
 * downloads only when the list is empty. Get_Movies posts the user id and session, parses the JSON
 * "movies" array into Movies objects, and switches between the list view and the EmptyPage
 * placeholder. The nested RefreshMVVM is the binding context: its IsBusy drives the refresh
 * spinner and its RefreshCommand calls back into the page's Get_Movies. Exceptions are caught and
 * dropped throughout, so a failure shows only as a stopped spinner or an unchanged screen.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Languish;
using ZalviVex.Pages.Movies;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;

namespace ZalviVex.Pages.Movies
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoviesPage : ContentPage
    {
        /// <summary>
        /// Static, so it outlives the page and is shared by every MoviesPage. Because it is
        /// observable, adding to it or clearing it updates a ListView already bound to it.
        /// </summary>
        public static ObservableCollection<ZalviVex.Classes.Movies> Movieslist = new ObservableCollection<ZalviVex.Classes.Movies>();

        private StackLayout scrollableContent = new StackLayout();

        public MoviesPage()
        {
            try
            {
                InitializeComponent();

                // Set the Title
                Title = AppResources.Label3_Movies;

                // Set RefreshMVVIew 
                BindingContext = new RefreshMVVM(this);
                // These bindings resolve against the BindingContext set just above, so the
                // layout's spinner follows RefreshMVVM.IsBusy and a pull runs RefreshCommand.
                PullToRefreshLayoutView.SetBinding(Refractored.XamForms.PullToRefresh.PullToRefreshLayout.IsRefreshingProperty,
                    new Binding("IsBusy", BindingMode.OneWay));
                PullToRefreshLayoutView.SetBinding(Refractored.XamForms.PullToRefresh.PullToRefreshLayout.RefreshCommandProperty,
                    new Binding("RefreshCommand"));


                // The connection is checked before any download is tried. When offline, the
                // placeholder gets the offline texts and no request is sent.
                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                {
                    PullToRefreshLayoutView.IsRefreshing = false;
                    EmptyPage.IsVisible = true;
                    MoviesListView.IsVisible = false;
                    Icon_page.Text = "\xf119";
                    Lbl_Dont_have.Text = AppResources.Label2_Offline_Mode;
                    Lbl_no_Videos.Text = AppResources.Label_CheckYourInternetConnection;
                }
                else
                {
                    // Movies kept from an earlier visit are shown at once with no request. A fresh
                    // download then comes only from a pull or the try-again button.
                    if (Movieslist.Count > 0)
                    {
                        MoviesListView.ItemsSource = Movieslist;
                    }
                    else
                    {
                        PullToRefreshLayoutView.IsRefreshing = true;
                        // A constructor cannot await, so this call runs up to its first await and
                        // the rest finishes later on the UI context.
                        Get_Movies();
                    }
                }
            }
            catch (Exception e)
            {
                e.ToString();

            }
        }

        // Get Movies Function 
        public async System.Threading.Tasks.Task Get_Movies()
        {
            try
            {
                // The spinner is switched on here too, because Get_Movies is also reached from the
                // button and the refresh command. Every path below switches it off again.
                PullToRefreshLayoutView.IsRefreshing = true;

                try
                {

                    using (var client = new HttpClient())
                    {
                        var formContent = new FormUrlEncodedContent(new[]
                        {
                            new System.Collections.Generic.KeyValuePair<string, string>("user_id",Settings.User_id),
                            new System.Collections.Generic.KeyValuePair<string, string>("s",Settings.Session),

                        });

                        // Form fields user_id and s carry Settings.User_id and Settings.Session.
                        // The query string selects the phone application and the get_movies type.
                        HttpResponseMessage response = await client.PostAsync(
                            Settings.Website + "/app_api.php?application=phone&type=get_movies", formContent);
                        // This throws on a non-success status. The inner catch then only stops the
                        // spinner and leaves the list and placeholder as they were.
                        response.EnsureSuccessStatusCode();
                        string res = await response.Content.ReadAsStringAsync();
                        // The body is parsed twice: once as a dictionary to read api_status, and
                        // again below as a JObject to reach movies. Comparing through ToString
                        // accepts api_status sent as a number or as a string; a missing key throws
                        // into the catch.
                        var json = JsonConvert.DeserializeObject<System.Collections.Generic.Dictionary<string, object>>(res);
                        if (json["api_status"].ToString() == "200")
                        {
                            // If "movies" is absent, SelectToken gives null and calling ToString
                            // on it throws. A value that is not an array fails JArray.Parse. Both
                            // cases end in the catch, which stops the spinner.
                            var moviesArray = JArray.Parse(JObject.Parse(res).SelectToken("movies").ToString());
                            if (moviesArray != null)
                            {
                                EmptyPage.IsVisible = false;
                                MoviesListView.IsVisible = true;
                                // Cleared only once a list has arrived, in the same step as the
                                // refill, so two downloads never both add their movies and a failed
                                // one keeps the list shown.
                                if (Movieslist.Count > 0)
                                { Movieslist.Clear(); }

                                foreach (var movie in moviesArray)
                                {
                                    var Moviesclass = new ZalviVex.Classes.Movies();
                                     
                                    // Each movie has its own try. If an entry lacks one of the
                                    // keys read below, ToString on the missing token throws and
                                    // only that entry is skipped; the others are still added.
                                    try
                                    {
                                        var id = movie["id"].ToString();
                                        var name = movie["name"].ToString();
                                        var genre = movie["genre"].ToString();
                                        var stars = movie["stars"].ToString();
                                        var producer = movie["producer"].ToString();
                                        var country = movie["country"].ToString();
                                        var release = movie["release"].ToString();
                                        var quality = movie["quality"].ToString();
                                        var duration = movie["duration"].ToString();
                                        var description = movie["description"].ToString();
                                        var cover = movie["cover"].ToString();
                                        var source = movie["source"].ToString();
                                        var iframe = movie["iframe"].ToString();
                                        var video = movie["video"].ToString();
                                        var views = movie["views"].ToString();
                                        var url = movie["url"].ToString();

                                        Moviesclass.id = id;
                                        Moviesclass.name = Functions.StringNullRemover(name);
                                        Moviesclass.genre = Functions.StringNullRemover(genre);
                                        Moviesclass.stars = Functions.StringNullRemover(stars);
                                        Moviesclass.producer = Functions.StringNullRemover(producer);
                                        Moviesclass.country = Functions.StringNullRemover(country);
                                        Moviesclass.release = Functions.StringNullRemover(release);
                                        Moviesclass.quality = Functions.StringNullRemover(quality);
                                        // Duration is not passed through StringNullRemover; the
                                        // unit is added to it, so "120" becomes "120 Min".
                                        Moviesclass.duration = duration + " Min";
                                        // description holds a copy cut by SubStringCutOf with a
                                        // limit of 50 for the list rows. description_Long holds
                                        // the full text. Both are passed through DecodeString.
                                        Moviesclass.description = Functions.DecodeString(Functions.SubStringCutOf(description, 50));
                                        Moviesclass.description_Long = Functions.DecodeString(description);
                                        // Media fields, views and url are stored exactly as
                                        // received.
                                        Moviesclass.cover = cover;
                                        Moviesclass.source = source;
                                        Moviesclass.iframe = iframe;
                                        Moviesclass.video = video;
                                        Moviesclass.views = views;
                                        Moviesclass.url = url;

                                        Movieslist.Add(Moviesclass);
                                    }
                                    catch (Exception e)
                                    {
                                        e.ToString();
                                    }

                                }

                                // The count is checked again because every entry may have been
                                // skipped by the per-movie catch. In that case the empty
                                // placeholder is shown instead of a blank list.
                                if (Movieslist.Count > 0)
                                {
                                    PullToRefreshLayoutView.IsRefreshing = false;
                                    MoviesListView.IsVisible = true;
                                    EmptyPage.IsVisible = false;
                                    // Assigning the same collection again is harmless. It makes
                                    // sure the list is bound when the constructor skipped binding
                                    // because the cache was empty.
                                    MoviesListView.ItemsSource = Movieslist;
                                }
                                else
                                {

                                    PullToRefreshLayoutView.IsRefreshing = false;
                                    EmptyPage.IsVisible = true;
                                    MoviesListView.IsVisible = false;
                                    Icon_page.Text = "\xf03d";
                                    Lbl_Dont_have.Text = AppResources.Label3_Empty_Videos;
                                    Lbl_no_Videos.Text = AppResources.Label3_Dont_you_have_any_video;
                                }

                            }
                            else
                            {

                                PullToRefreshLayoutView.IsRefreshing = false;
                                EmptyPage.IsVisible = true;
                                MoviesListView.IsVisible = false;
                                Icon_page.Text = "\xf03d";
                                Lbl_Dont_have.Text = AppResources.Label3_Empty_Videos;
                                Lbl_no_Videos.Text = AppResources.Label3_Dont_you_have_any_video;
                            }
                        }
                        else
                        {

                            // An api_status other than 200 is shown as an empty list, not as an
                            // error.
                            PullToRefreshLayoutView.IsRefreshing = false;
                            EmptyPage.IsVisible = true;
                            MoviesListView.IsVisible = false;
                            Icon_page.Text = "\xf03d";
                            Lbl_Dont_have.Text = AppResources.Label3_Empty_Videos;
                            Lbl_no_Videos.Text = AppResources.Label3_Dont_you_have_any_video;
                        }
                    }


                }
                catch (Exception e)
                {
                    e.ToString();
                    // Only the spinner is reset here. RefreshMVVM.IsBusy is cleared by
                    // ExecuteRefreshCommand once this method returns.
                    PullToRefreshLayoutView.IsRefreshing = false;
                }

            }
            catch (Exception e)
            {
                e.ToString();
                PullToRefreshLayoutView.IsRefreshing = false;
            }
        }

        private void MoviesListView_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing the selection keeps a tapped row from staying highlighted, and lets the
                // same row be tapped again. Navigation is handled in OnItemTapped instead.
                MoviesListView.SelectedItem = null;
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private async void MoviesListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // The as-cast yields null for an item that is not a Movies object, and such taps
                // are ignored.
                ZalviVex.Classes.Movies movie = e.Item as ZalviVex.Classes.Movies;
                if (movie != null)
                {
                    // The player page receives the whole Movies object, including its url, video,
                    // iframe and source fields.
                    await Navigation.PushAsync(new Video_Player_Page(movie));
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void TryagainButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // Offline, the placeholder gets the offline texts and the try-again button stays
                // visible so the user can retry.
                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                {
                    // Here the ListView's own refreshing state is stopped, not the pull-to-refresh
                    // layout's.
                    MoviesListView.IsRefreshing = false;
                    MoviesListView.EndRefresh();
                    EmptyPage.IsVisible = true;
                    MoviesListView.IsVisible = false;
                    Icon_page.Text = "\xf119";
                    Lbl_Dont_have.Text = AppResources.Label2_Offline_Mode;
                    Lbl_no_Videos.Text = AppResources.Label_CheckYourInternetConnection;
                    tryagainButton.IsVisible = true;
                }
                else
                {
                    // The list is emptied before the download starts, so it stays empty if the
                    // request then fails.
                    if (Movieslist.Count > 0)
                    { Movieslist.Clear(); }

                    // This is not awaited because the handler is synchronous. Get_Movies catches
                    // its own exceptions, so none escape into this handler.
                    Get_Movies();
                }

            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }


        /// <summary>
        /// View model for the pull-to-refresh layout. It holds a reference to the page so the
        /// refresh command can change the page's controls and call Get_Movies.
        /// </summary>
        public class RefreshMVVM : INotifyPropertyChanged
        {
            ObservableCollection<string> _items;

            public ObservableCollection<string> Items
            {
                get { return _items; }
                set
                {
                    // Equals on the collection compares references, so PropertyChanged is raised
                    // only when a different collection is assigned.
                    if (Equals(_items, value))
                        return;

                    _items = value;
                    OnPropertyChanged("Items");
                }
            }

            // Can Set The page here
            MoviesPage pageChosen;

            /// <summary>
            /// The constructor fills Items with an empty collection, so Items is never null after
            /// construction.
            /// </summary>
            public RefreshMVVM(MoviesPage page)
            {
                // Assigned page that is chosen 
                pageChosen = page;

                Items = new ObservableCollection<string>();
            }

            public event PropertyChangedEventHandler PropertyChanged;


            bool _isBusy;

            public bool IsBusy
            {
                set
                {
                    // Changes are raised only on a real flip, so setting the same value twice
                    // sends no extra notification to the spinner binding.
                    if (_isBusy == value)
                        return;

                    _isBusy = value;
                    OnPropertyChanged("IsBusy");
                }
                get { return _isBusy; }
            }

            System.Windows.Input.ICommand _refreshCommand;

            public System.Windows.Input.ICommand RefreshCommand
            {
                get
                {
                    // The command is created on first read and then cached, so every binding gets
                    // the same instance.
                    return _refreshCommand ??
                           (_refreshCommand = new Command(async () => await ExecuteRefreshCommand()));
                }
            }

            async System.Threading.Tasks.Task ExecuteRefreshCommand()
            {
                // This turns away a second refresh while one is already running.
                if (IsBusy) return;

                IsBusy = true;

                if (Resolver.Resolve<IDevice>().Network.InternetConnectionStatus() == NetworkStatus.NotReachable)
                {
                    pageChosen.MoviesListView.IsVisible = false;
                    pageChosen.EmptyPage.IsVisible = true;
                    pageChosen.Icon_page.Text = "\xf119";
                    pageChosen.Lbl_Dont_have.Text = AppResources.Label2_Offline_Mode;
                    pageChosen.Lbl_no_Videos.Text = AppResources.Label_CheckYourInternetConnection;
                    // On the offline path the busy flag is cleared at once, which stops the
                    // spinner with no request sent.
                    IsBusy = false;
                }
                else
                {
                    pageChosen.MoviesListView.IsVisible = true;
                    pageChosen.EmptyPage.IsVisible = false;
                    // Awaited, so IsBusy and the spinner hold until the download ends and a second
                    // pull meanwhile is turned away.
                    await pageChosen.Get_Movies();
                    IsBusy = false;
                }
            }

            public void OnPropertyChanged(string propertyName)
            {
                // PropertyChanged stays null until a binding subscribes, so a change before that
                // notifies no one.
                if (PropertyChanged == null)
                    return;
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
