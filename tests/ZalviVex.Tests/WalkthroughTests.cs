/*
 * Checks the first-run walkthrough: three tab pages the user steps through while the app downloads
 * the profile and the user's pages and groups. The downloaded data goes into static lists and
 * local SQLite tables. StoredProfile and StoredCommunities read those tables back;
 * StoredCommunities creates its table first, so it returns an empty list when nothing was stored.
 * Post sends a form straight to the server API, outside the app, to change server data before or
 * during a test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Xamarin.Forms;
using Xunit;
using ZalviVex.Classes;
using ZalviVex.Controls;
using ZalviVex.Pages;
using ZalviVex.Pages.Timeline_Pages.DefaultPages;
using ZalviVex.Phone;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;

namespace ZalviVex.Tests
{
    /// <summary>The first-run walkthrough and what its three steps download and store.</summary>
    public class WalkthroughTests : PhoneTest
    {
        static LoginUserProfileTableDB StoredProfile(string id)
        {
            using (var profile = new LoginUserProfileFunctions())
                return profile.GetProfileCredentialsById(id);
        }

        List<CommunitiesDB> StoredCommunities()
        {
            using (var db = new global::SQLite.SQLiteConnection(Path.Combine(Folder, "phone", "CommunitiesTableDB.db3")))
            {
                db.CreateTable<CommunitiesDB>();
                return db.Table<CommunitiesDB>().ToList();
            }
        }

        void Post(string type, params (string Key, string Value)[] form)
        {
            // UseProxy is false so the request goes straight to BaseUrl rather than through a
            // system proxy.
            using var client = new HttpClient(new HttpClientHandler { UseProxy = false });
            var content = new FormUrlEncodedContent(form.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)));
            // GetResult blocks until the response arrives, and EnsureSuccessStatusCode throws on a
            // non-success status, so a failed setup post stops the test.
            client.PostAsync(BaseUrl + "/app_api.php?application=phone&type=" + type, content).GetAwaiter().GetResult().EnsureSuccessStatusCode();
        }

        [Fact]
        public void NextNextFinishOpensTheMainTabsAndASecondStartSkipsTheWalkthrough()
        {
            Start();
            // The first walkthrough tab is selected on a first start.
            Assert.Contains("tabs: [WalkThrough_Page1] | WalkThrough_Page2 | WalkThrough_Page3", Screen);
            Do("tap Next");
            Do("tap Next");
            Assert.Contains("[WalkThrough_Page3]", Screen);
            Do("tap Finish");

            Assert.Contains("tabs: [News feed] | Notifications | Trending | More", Screen);
            // Finishing leaves the stored login marked Active, and the settings hold user "1", its
            // session and its username.
            using (var login = new LoginFunctions())
                Assert.Equal("Active", login.GetLoginCredentialsStatus());
            Assert.Equal(("1", "sess-demo", "demo"), (Settings.User_id, Settings.Session, Settings.Username));
            Assert.Equal("Demo User", StoredProfile("1").first_name + " " + StoredProfile("1").last_name);
            // One group and one page are stored, typed Groups and Pages. Sorting keeps the check
            // independent of the order in which rows are stored.
            Assert.Equal(new[] { "101 Groups", "202 Pages" }, StoredCommunities().Select(c => c.CommunityID + " " + c.CommunityType).OrderBy(s => s));

            // Once statics are cleared, a second start with the stored login goes straight to the
            // main tabs.
            ResetStatics();
            Start();
            Assert.Contains("tabs: [News feed] | Notifications | Trending | More", Screen);
        }

        [Fact]
        public void StepOneFillsTheProfileListsNamePicturesAndStoredRow()
        {
            Start();
            // The profile download runs in the background, so the test waits for the stored row
            // before checking the name, lists and pictures.
            WaitFor(() => StoredProfile("1") != null);

            Assert.Equal("Demo User", Settings.UserFullName);
            Assert.Equal(new[] { "Alice Smith", "Carol White" }, Profile.FollowerList.Select(f => f.F_full_name));
            Assert.Equal(new[] { "funny_folks" }, Profile.GroupList.Select(g => g.G_group_name));
            // Liked pages are sorted before comparing because their order is not fixed.
            Assert.Equal(new[] { "bob_garage", "demo_page" }, Profile.Liked_PagesList.Select(p => p.P_page_name).OrderBy(n => n));
            Assert.Equal(2, MyProfilePage.Follower_ListItems.Count);
            Assert.Single(MyProfilePage.Group_ListItems);
            Assert.Equal(2, MyProfilePage.Liked_Pages_ListItems.Count);
            Assert.EndsWith("/media/avatar1.jpg", ((UriImageSource)Settings.Avatarimage).Uri.ToString());
            Assert.EndsWith("/media/cover1.jpg", ((UriImageSource)Settings.Coverimage).Uri.ToString());
            // The avatar is also saved to disk, at the path PathFor gives for its URL and user id
            // "1".
            Assert.True(File.Exists(PhonePicture.PathFor(((UriImageSource)Settings.Avatarimage).Uri.ToString(), "1")));

            var row = StoredProfile("1");
            // Counts are stored as strings: two followers, two following and one group.
            Assert.Equal(("Hello there", "2", "2", "1"), (row.about, row.followers_number, row.following_number, row.Groups_Total));
        }

        [Fact]
        public void AFollowerWithOnlyALastNameIsShownByThatName()
        {
            // User 3 follows user 1 through the API before the app starts, so the download should
            // see three followers.
            Post("follow_user", ("user_id", "3"), ("s", "sess-bob"), ("recipient_id", "1"));
            Start();
            WaitFor(() => Profile.FollowerList.Count == 3);

            // Trim lets the check pass whether or not a separator space is left before a last name
            // standing alone.
            Assert.Contains(Profile.FollowerList, f => f.F_user_id == "3" && f.F_full_name.Trim() == "Brown");
        }

        [Fact]
        public void ASecondDownloadReplacesTheListsAndUpdatesTheStoredRow()
        {
            Start();
            WaitFor(() => StoredProfile("1") != null);
            // The about text and first name change on the server after the first download has been
            // stored.
            Post("u_user", ("user_id", "1"), ("s", "sess-demo"), ("type", "general_settings"), ("data", "{\"about\":\"New about\",\"first_name\":\"Dem\"}"));

            // Calling the download again and waiting on its task repeats step one with the changed
            // data.
            var again = LoginUserFunctions.GetSessionProfileData("1", "sess-demo");
            WaitFor(() => again.IsCompleted);

            // The name and the stored row take the new values, while the lists stay at two
            // followers and one group. The second download replaced the lists rather than adding
            // to them.
            Assert.Equal("Dem User", Settings.UserFullName);
            Assert.Equal(2, Profile.FollowerList.Count);
            Assert.Equal(2, MyProfilePage.Follower_ListItems.Count);
            Assert.Single(MyProfilePage.Group_ListItems);
            Assert.Equal(("New about", "Dem"), (StoredProfile("1").about, StoredProfile("1").first_name));
        }

        [Fact]
        public void ARejectedSessionStoresNothingButTheWalkthroughStillFinishes()
        {
            // The server rejects the session, yet Next, Next and Finish still reach the main tabs.
            Start(session: "wrong");
            Do("tap Next");
            Do("tap Next");
            Do("tap Finish");

            Assert.Contains("tabs: [News feed] | Notifications | Trending | More", Screen);
            // Nothing is stored or listed, and the full name stays null.
            Assert.Null(StoredProfile("1"));
            Assert.Empty(Profile.FollowerList);
            Assert.Empty(CommunitiesPage.CommunitiesListItems);
            Assert.Empty(StoredCommunities());
            Assert.Null(Settings.UserFullName);
        }

        [Fact]
        public void StepTwoStoresMyPagesAndGroupsAndGetNowOpensTheMessenger()
        {
            Start();
            // The test waits until both communities are listed. They are shown with the page
            // before the group, and each carries its type and category label.
            WaitFor(() => CommunitiesPage.CommunitiesListItems.Count == 2);
            Assert.Equal(new[] { "202 demo_page Pages Science and Technology", "101 funny_folks Groups Comedy" },
                CommunitiesPage.CommunitiesListItems.Select(c => $"{c.CommunityID} {c.CommunityName} {c.CommunityType} {c.CommunityTypeLabel}"));
            Assert.Equal(2, StoredCommunities().Count);

            Do("tap Next");
            Do("tap Get Now");
            // Get Now asks the phone to open the messenger app named by Messenger_Package_Name.
            Assert.Contains("said: OpenMessengerApp " + Settings.Messenger_Package_Name, Screen);
        }

        [Fact]
        public void StepThreeEnableGpsAsksThePhone()
        {
            Start();
            Do("tap Next");
            Do("tap Next");
            Do("tap Enable GPS");
            // The third step's button asks the phone to enable GPS.
            Assert.Contains("said: EnableGPSLocation", Screen);
        }
    }
}
