/*
 * Tests the movies list and player against the local server's seeded movies, comparing the whole
 * rendered list, the player page's text and its video URL. The offline tests check that a notice
 * replaces the list until Try again or a pull to refresh succeeds online, and the last test checks
 * that overlapping refreshes do not duplicate rows.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZalviVex.Phone;

namespace ZalviVex.Tests
{
    /// <summary>The movies list and the movie player page.</summary>
    public class MoviesTests : PhoneTest
    {
        /// <summary>
        /// Descriptions longer than 50 characters are cut to 50 and end with "...": Sea Days stops
        /// after "who live", while the short ones show whole.
        /// </summary>
        const string List = "list MoviesListView:\n" +
            "  - 95 Min | Sea Days | A long drama about the sea and the people who live... | 10 | Views\n" +
            "  - 80 Min | Laugh Track | Comedy. | 250 | Views\n" +
            "  - 120 Min | Star Road | Space travel. | 0 | Views";
        /// <summary>
        /// The offline notice replaces the list and offers Try again.
        /// </summary>
        const string OfflineNotice = "label: Offline mode\nlabel: Check your internet connection\nbutton: Try again";

        void OpenMovies()
        {
            Start(active: true);
            Do("tap More");
            Do("tap Movies");
        }

        /// <summary>
        /// Assumes the player is a ContentPage whose content is a StackLayout holding exactly one
        /// WebView with a URL source; any other shape throws and fails the test.
        /// </summary>
        static string VideoUrl(Page page) => ((UrlWebViewSource)((StackLayout)((ContentPage)page).Content).Children.OfType<WebView>().Single().Source).Url;

        [Fact]
        public void ListShowsTheMoviesWithDurationAndViews()
        {
            OpenMovies();
            Assert.Contains(List, Screen);
        }

        [Fact]
        public void TappingAMovieOpensThePlayerWithItsDetails()
        {
            OpenMovies();
            Do("tap Sea Days");
            Assert.Equal("== Sea Days\nlabel: Sea Days\nlabel: Genre: Drama\nlabel: Stars: A. Actor\nlabel: Producer: P. Maker\n" +
                "label: Country: Nowhere\nlabel: Release: 2015\nlabel: Quality: hd\nlabel: Duration: 95 Min\nlabel: 10 Views\n" +
                "label: A long drama about the sea and the people who live by it.", Screen);
            // The video is played from the server's media path under BaseUrl.
            Assert.Equal(BaseUrl + "/media/movie1.mp4", VideoUrl(PhoneHost.CurrentPage));
        }

        [Fact]
        public void OfflineShowsTheNoticeAndTryAgainReloadsOnceOnline()
        {
            Start(active: true);
            Do("offline");
            Do("tap More");
            Do("tap Movies");
            Assert.Contains(OfflineNotice, Screen);

            Do("tap Try again");
            // Try again while still offline must show the same notice again.
            Assert.Contains(OfflineNotice, Screen);

            Do("online");
            Do("tap Try again");
            var screen = Screen;
            Assert.Contains(List, screen);
            Assert.DoesNotContain("Offline mode", screen);
        }

        [Fact]
        public void PullToRefreshShowsTheNoticeOfflineAndReloadsTheListOnline()
        {
            OpenMovies();
            Do("offline");
            Do("refresh");
            Assert.Contains(OfflineNotice, Screen);

            Do("online");
            Do("refresh");
            var screen = Screen;
            Assert.Contains(List, screen);
            Assert.DoesNotContain("Offline mode", screen);
        }

        [Fact]
        public void ASecondPullWhileTheDownloadRunsListsEachMovieOnce()
        {
            OpenMovies();
            // Both pulls go to PhoneHost.Do before one PhoneHost.Wait, so the second is issued
            // before waiting on the first; three rows means neither added duplicates.
            PhoneHost.Do("refresh");
            PhoneHost.Do("refresh");
            PhoneHost.Wait();
            Assert.Equal(3, Screen.Split('\n').Count(l => l.StartsWith("  - ")));
            Assert.Contains(List, Screen);
        }
    }
}
