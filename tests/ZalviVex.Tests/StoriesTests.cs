/*
 * Tests the Stories screen: listing, opening, deleting and creating stories, and refreshing while
 * offline. Stories reads the server's story array. VideoUrl takes the single WebView from the
 * current page's StackLayout and returns its URL; it throws if the page has a different layout or
 * not exactly one WebView. FillNewStory writes a seven-byte file and points PickedFile at it
 * before opening the Add New form. It then chooses the image and fills the fields, leaving the
 * title out when given null so the missing-title case can be tried.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Xamarin.Forms;
using Xunit;
using ZalviVex.Pages.Tabs;
using ZalviVex.Phone;

namespace ZalviVex.Tests
{
    /// <summary>The stories list, a story's pages, deleting and creating a story.</summary>
    public class StoriesTests : PhoneTest
    {
        void OpenStories()
        {
            Start(active: true);
            Do("tap More");
            Do("tap Stories");
        }

        JsonElement[] Stories() => ServerState().GetProperty("stories").EnumerateArray().ToArray();

        static string VideoUrl() => ((UrlWebViewSource)((StackLayout)((ContentPage)PhoneHost.CurrentPage).Content).Children.OfType<WebView>().Single().Source).Url;

        void FillNewStory(string title)
        {
            PhoneHost.PickedFile = Path.Combine(Folder, "beach.png");
            File.WriteAllBytes(PhoneHost.PickedFile, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            Do("tap Add New");
            Do("tap Choose image");
            // A null title leaves Txt_Title as the form opened it.
            if (title != null) Do("type Txt_Title " + title);
            Do("type Editor_description Sand and sea");
        }

        [Fact]
        public void ListShowsMyStoriesAndThoseOfWhomIFollow()
        {
            OpenStories();
            var screen = Screen;
            // Add New sits in its own list above the stories.
            Assert.Contains("list AddStoryListview:\n  - Add New | Add New", screen);
            // Only the user's stories and those of followed users are listed, in this order. The
            // story from an unfollowed user is left out.
            Assert.Contains("list StoryListview:\n  - Demo User | My day\n  - Alice Smith | Trip\n  - Brown | Engine", screen);
            Assert.DoesNotContain("Not followed", screen);
        }

        [Fact]
        public void OpeningAStoryShowsItAndItsVideo()
        {
            OpenStories();
            Do("tap My day");
            // Equal checks the whole screen: the user's own story shows its owner, title, text and
            // a Delete button, and nothing else.
            Assert.Equal("== My day\nlabel: Demo User\nlabel: My day\nlabel: A quiet day\nbutton: Delete", Screen);

            Do("back");
            Do("tap Engine");
            var screen = Screen;
            Assert.StartsWith("== Engine\nlabel: Brown\nlabel: Engine", screen);
            Assert.DoesNotContain("Delete", screen);
            // The video plays in a WebView whose URL is BaseUrl plus the media path, and Delete is
            // absent for a story that is not the user's.
            Assert.Equal(BaseUrl + "/media/story3.mp4", VideoUrl());
        }

        [Fact]
        public void AStoryWithImagesOpensTheCarouselOnePagePerPicture()
        {
            OpenStories();
            Do("tap Trip");
            var screen = Screen;
            // The carousel has three tabs, all titled Trip, one for each picture.
            Assert.Contains("tabs: [Trip] | Trip | Trip", screen);
            Assert.Contains("label: Alice Smith\nlabel: Trip\nlabel: Two pictures", screen);
            Assert.DoesNotContain("Delete", screen);
            // Each carousel child holds its image as the second child of its StackLayout. The
            // images run from the thumbnail to the two extra pictures, in that order.
            var pictures = ((CarouselPage)PhoneHost.CurrentPage.Parent).Children.Select(p => ((Image)((StackLayout)p.Content).Children[1]).Source);
            Assert.Equal(new[] { "story2.jpg", "story2-a.jpg", "story2-b.jpg" }.Select(f => BaseUrl + "/media/" + f),
                pictures.Select(s => ((UriImageSource)s).Uri.ToString()));
        }

        [Fact]
        public void DeletingMyStoryRemovesItFromTheListAndTheServer()
        {
            OpenStories();
            Do("tap My day");
            Do("tap Delete");
            var screen = Screen;
            Assert.StartsWith("== Stories", screen);
            Assert.DoesNotContain("My day", screen);
            // The server no longer holds story "1".
            Assert.DoesNotContain(Stories(), s => s.GetProperty("id").GetString() == "1");

            // Refreshing reloads from the server, and the deleted story stays gone.
            Do("refresh");
            Assert.Contains("list StoryListview:\n  - Alice Smith | Trip\n  - Brown | Engine", Screen);
        }

        [Fact]
        public void CreatingAStoryUploadsThePictureAndARefreshListsIt()
        {
            OpenStories();
            FillNewStory("Beach");
            Do("tap Create");
            var screen = Screen;
            Assert.StartsWith("== Stories", screen);
            Assert.Contains("said: toast success: Done", screen);

            var story = Stories().Last();
            Assert.Equal(("1", "Beach", "Sand and sea"), (story.GetProperty("user_id").GetString(), story.GetProperty("title").GetString(), story.GetProperty("description").GetString()));
            var upload = ServerState().GetProperty("uploads").EnumerateArray().Single();
            // The file arrives in the "image" field, and a size of 7 matches the bytes
            // FillNewStory wrote.
            Assert.Equal(("image", "beach.png", "image/png", 7), (upload.GetProperty("field").GetString(), upload.GetProperty("file_name").GetString(),
                upload.GetProperty("content_type").GetString(), upload.GetProperty("size").GetInt32()));
            // The story's thumbnail is exactly the path the server gave the upload.
            Assert.Equal(upload.GetProperty("path").GetString(), story.GetProperty("thumbnail").GetString());

            Do("refresh");
            // The new story shows only after a refresh, at the end of the list.
            Assert.Contains("  - Brown | Engine\n  - Demo User | Beach", Screen);
        }

        [Fact]
        public void CreateWithoutTitleOrOfflineStaysOnTheFormAndAddsNothing()
        {
            OpenStories();
            FillNewStory(null);
            Do("tap Create");
            var screen = Screen;
            // Without a title the server answers with an error, and the form stays open with its
            // fields.
            Assert.StartsWith("== Add New", screen);
            Assert.Contains("said: toast error: Error", screen);

            Do("type Txt_Title Beach");
            Do("offline");
            Do("tap Create");
            screen = Screen;
            Assert.StartsWith("== Add New", screen);
            Assert.Contains("said: toast: Check your internet connection", screen);
            // The four seeded stories, including the unfollowed one, are all that remain, so
            // neither failed attempt added one.
            Assert.Equal(4, Stories().Length);
        }

        [Fact]
        public void RefreshOfflineSaysSoAndStopsTheSpinner()
        {
            OpenStories();
            Do("offline");
            Do("refresh");
            Assert.Contains("said: toast: Check your internet connection", Screen);
            // The spinner on AddStoryListview must stop even when the refresh request fails, and
            // the earlier list stays on screen.
            Assert.False(((Status_Page)PhoneHost.CurrentPage).FindByName<ListView>("AddStoryListview").IsRefreshing);
            Assert.Contains("  - Alice Smith | Trip", Screen);
        }
    }
}
