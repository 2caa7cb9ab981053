/*
 * Drives the groups screens end to end against the local server: downloading the user's groups
 * into the phone's cache, searching them, opening a group, creating and editing one and uploading
 * its avatar. Tests act through Do commands and the rendered Screen text, and check the server's
 * JSON through ServerState. Some seed data first, either by posting to the server's API or by
 * writing the phone's community cache before Start. ResetStatics followed by Start acts as a fresh
 * launch that must rebuild its screens from stored data.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Xunit;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using ZalviVex.Phone;
using ZalviVex.Server;

namespace ZalviVex.Tests
{
    /// <summary>The groups list, search, a group's page, creating and editing a group.</summary>
    public class GroupsTests : PhoneTest
    {
        /// <summary>
        /// User and session go straight to Start; waiting for "loading done" covers both a
        /// successful and a refused download, since both end with that message.
        /// </summary>
        void OpenGroups(string user = "1", string session = "sess-demo")
        {
            Start(user, session, active: true);
            Do("tap More");
            Do("tap Groups");
            WaitFor(() => PhoneHost.Said.Contains("loading done"));
        }

        /// <summary>
        /// Single throws when no group or more than one has the name, so a duplicated create also
        /// fails the calling test.
        /// </summary>
        JsonElement Group(string name) =>
            ServerState().GetProperty("groups").EnumerateArray().Single(g => g.GetProperty("group_name").GetString() == name);

        /// <summary>
        /// Creates a group on the server without going through the phone, as user 1 with the demo
        /// session; UseProxy false keeps the request local, and EnsureSuccessStatusCode throws on a
        /// non-success reply.
        /// </summary>
        void PostCreateGroup(string name, string category)
        {
            using var client = new HttpClient(new HttpClientHandler { UseProxy = false });
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["user_id"] = "1", ["s"] = "sess-demo", ["group_name"] = name, ["category"] = category });
            client.PostAsync(BaseUrl + "/app_api.php?application=phone&type=create_group", form).GetAwaiter().GetResult().EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Fills the create form with name jokers, title Jokers, about Fun and category Comedy,
        /// then submits; the caller must already be on the groups list.
        /// </summary>
        void CreateJokers()
        {
            Do("tap Create group");
            Do("type Txt_Group_name jokers");
            Do("type Txt_Group_title Jokers");
            Do("type Editor_About Fun");
            Do("pick Picker_Category Comedy");
            Do("tap Create");
        }

        [Fact]
        public void ListDownloadsMyGroupsRefreshesAndShowsTheCacheOffline()
        {
            OpenGroups();
            // funny_folks is user 1's seeded group; carol_club exists on the server but must not
            // appear in this user's list.
            Assert.Contains("list CommunitiesListview:\n  - funny_folks | Comedy", Screen);
            Assert.DoesNotContain("carol_club", Screen);

            // Category id "5" is sent without the phone, and the refreshed row must show its
            // label, Education, so the app maps ids to names.
            PostCreateGroup("cooks", "5");
            Do("tap Refresh");
            WaitFor(() => Screen.Contains("  - cooks | Education"));

            Do("back");
            // Offline, the list comes from the cache the downloads wrote, including the group the
            // refresh added.
            Do("offline");
            Do("tap Groups");
            var screen = Screen;
            Assert.Contains("  - funny_folks | Comedy", screen);
            Assert.Contains("  - cooks | Education", screen);
        }

        [Fact]
        public void ARefusedDownloadHidesTheLoadingAndTheEmptyPanelOpensSearch()
        {
            OpenGroups(session: "wrong");
            // Last takes the latest loading message; it must be "loading done", so the spinner was
            // hidden although the server refused the session.
            Assert.Equal("loading done", PhoneHost.Said.Last(s => s.StartsWith("loading")));
            Assert.Contains("label: No joined group yet", Screen);
        }

        [Fact]
        public void OfflineWithoutCacheShowsAnErrorAndCreateSendsNothing()
        {
            Start(active: true);
            Do("tap More");
            Do("offline");
            Do("tap Groups");
            Assert.Contains("said: toast error: Check your internet connection", Screen);

            CreateJokers();
            Assert.Contains("said: toast: Check your internet connection", Screen);
            // The server still holds only its two seeded groups, so the offline create sent no
            // request.
            Assert.Equal(2, ServerState().GetProperty("groups").GetArrayLength());
        }

        [Fact]
        public void SearchNarrowsTheListAndTheSearchPageOpensAGroupWithoutEditForOthers()
        {
            // The phone keeps two groups from an earlier download; Bob has none on the server.
            using (var cache = new CommunitiesFunction())
                foreach (var (id, name, label) in new[] { ("101", "funny_folks", "Comedy"), ("900", "cooks", "Education") })
                    cache.InsertCommunities(new CommunitiesDB { CommunityID = id, CommunityName = name, CommunityType = "Groups", CommunityTypeLabel = label });
            // The cache rows are written before Start, so the app has them before any download;
            // typing "fun" keeps funny_folks and drops cooks.
            Start("3", "sess-bob", active: true);
            Do("tap More");
            Do("tap Groups");
            Do("type SearchBarCo fun");
            Assert.Contains("  - funny_folks | Comedy", Screen);
            Assert.DoesNotContain("cooks", Screen);

            // The refresh finds no group: the empty panel's Search opens the search page.
            Do("tap Refresh");
            // Bob has no groups on the server, so the refresh leaves the empty panel, whose Search
            // button opens the search page; both cached groups can still be found there.
            Do("tap Search");
            Do("type SearchBarGroups coo");
            Assert.Contains("list SearchListview:\n  - cooks | Education", Screen);
            Assert.DoesNotContain("funny_folks", Screen);
            Do("type SearchBarGroups fun");
            Do("tap funny_folks");
            var screen = Screen;
            // The page shows name, an empty title since the cache row has none, and the category
            // label; Bob does not own the group, so there is no Update group toolbar.
            Assert.StartsWith("== funny_folks\nlabel: funny_folks\nlabel: \nlabel: Comedy", screen);
            Assert.DoesNotContain("toolbar: Update group", screen);
        }

        [Fact]
        public void FirstGroupIsCreatedWithThePickedCategoryIdAndListedOnReturn()
        {
            // Bob has no group yet, so this checks the first create, which must replace the empty
            // panel with the list.
            OpenGroups("3", "sess-bob");
            Assert.Contains("label: No joined group yet", Screen);
            CreateJokers();

            var g = Group("jokers");
            // user_id is Bob's "3", and the picked Comedy is sent as its category id, also "3".
            Assert.Equal(("3", "Jokers", "Fun", "3"), (g.GetProperty("user_id").GetString(), g.GetProperty("group_title").GetString(),
                g.GetProperty("about").GetString(), g.GetProperty("category").GetString()));
            var screen = Screen;
            Assert.StartsWith("== Groups", screen);
            Assert.Contains("  - jokers | Groups", screen);
            Assert.Contains("said: toast success: Done", screen);
            Assert.DoesNotContain("No joined group yet", screen);
        }

        [Fact]
        public void OwnerEditsTheGroupFromItsPageAfterANewStartAndAnUntouchedCategoryStays()
        {
            OpenGroups();
            CreateJokers();
            // ResetStatics then Start without arguments acts as a new launch, so the page must be
            // rebuilt from stored data; the toolbar shows because user 1 owns jokers.
            ResetStatics();
            Start();
            Do("tap More");
            Do("tap Groups");
            Do("tap jokers");
            Assert.StartsWith("== jokers\ntoolbar: Update group\nlabel: jokers\nlabel: Jokers\nlabel: Comedy\nlabel: About\nlabel: Fun", Screen);
            Do("tap Update group");
            // The picker is filled from the stored category, so saving without touching it must
            // keep "3".
            Assert.Contains("picker Picker_Category: Comedy", Screen);
            Do("type Txt_Group_name jokers2");
            Do("type Editor_About More fun");
            Do("tap Update");

            var g = Group("jokers2");
            // The title was not retyped and must stay Jokers, while the page reloads with the new
            // name and about text.
            Assert.Equal(("Jokers", "More fun", "3"), (g.GetProperty("group_title").GetString(), g.GetProperty("about").GetString(), g.GetProperty("category").GetString()));
            Assert.StartsWith("== jokers2\ntoolbar: Update group\nlabel: jokers2\nlabel: Jokers\nlabel: Comedy\nlabel: About\nlabel: More fun", Screen);
        }

        [Fact]
        public void AGroupCreatedWithoutACategoryOpensFilledAndItsUpdateSaves()
        {
            OpenGroups();
            Do("tap Create group");
            Do("type Txt_Group_name bare_club");
            Do("type Editor_About Plain");
            // No category is picked, so the group is stored without one; its update form must
            // still open filled and save without an error toast.
            Do("tap Create");
            Do("tap bare_club");
            Do("tap Update group");
            Assert.Contains("editor Editor_About: Plain", Screen);
            Do("type Txt_Group_title Bare");
            Do("tap Update");

            var g = Group("bare_club");
            Assert.Equal(("Bare", "Plain"), (g.GetProperty("group_title").GetString(), g.GetProperty("about").GetString()));
            var screen = Screen;
            Assert.StartsWith("== bare_club", screen);
            Assert.Contains("said: toast success: Done", screen);
            Assert.DoesNotContain("toast error", screen);
        }

        [Fact]
        public void AvatarUploadGivesTheGroupThePickedPicture()
        {
            OpenGroups();
            CreateJokers();
            Do("tap jokers");
            Do("tap Update group");
            // PickedFile is the path the phone's file picker returns; the file holds
            // Store.TinyPng, a valid PNG.
            PhoneHost.PickedFile = Path.Combine(Folder, "face.png");
            File.WriteAllBytes(PhoneHost.PickedFile, Store.TinyPng);
            Do("tap Upload avatar");

            // The upload finishes in the background, so the test waits until the server has set
            // the avatar.
            WaitFor(() => Group("jokers").GetProperty("avatar").GetString() != "");
            // uploads[0] is the only upload in this test, and the group's avatar must equal its
            // kept path.
            var upload = ServerState().GetProperty("uploads")[0];
            Assert.Equal(("face.png", "image/png"), (upload.GetProperty("file_name").GetString(), upload.GetProperty("content_type").GetString()));
            Assert.Equal(upload.GetProperty("path").GetString(), Group("jokers").GetProperty("avatar").GetString());
        }
    }
}
