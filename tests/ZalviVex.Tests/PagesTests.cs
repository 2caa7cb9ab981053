/*
 * Tests the Pages screen end to end by driving the app with text commands and checking both the
 * rendered screen text and the server's JSON state. Each test opens More, then Pages, through
 * OpenPages. Page looks up one page record by id, and Fields reads several string properties in
 * order so a whole saved record compares as one array. Some tests call ResetStatics and start
 * again to check that a page still opens whole when the same data is reloaded.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;
using ZalviVex.Pages.Timeline_Pages.DefaultPages;
using ZalviVex.Phone;
using ZalviVex.Server;
using ZalviVex.SQLite.Tables;

namespace ZalviVex.Tests
{
    /// <summary>My pages list, creating and editing a page.</summary>
    public class PagesTests : PhoneTest
    {
        void OpenPages(bool active = true)
        {
            Start(active: active);
            Do("tap More");
            Do("tap Pages");
            // The list is filled after the screen appears, so this waits for at least one item
            // before any later read of Screen.
            WaitFor(() => CommunitiesPage.CommunitiesListItems.Count > 0);
        }

        JsonElement Page(string id) =>
            ServerState().GetProperty("pages").EnumerateArray().Single(p => p.GetProperty("page_id").GetString() == id);

        /// <summary>
        /// GetString throws on a JSON value that is not a string or null, so ids and categories
        /// must be compared as strings such as "16" and "1".
        /// </summary>
        static string[] Fields(JsonElement p, params string[] keys) => keys.Select(k => p.GetProperty(k).GetString()).ToArray();

        [Fact]
        public void ListDownloadsMyPagesAndGroupsAndAGroupOpensItsPage()
        {
            OpenPages();
            var screen = Screen;
            Assert.StartsWith("== Pages", screen);
            // Only the user's own page and group are listed, as name then category label, with the
            // page first. bob_garage appears among liked pages in the walkthrough tests, but it
            // must not appear here.
            Assert.Contains("list CommunitiesListview:\n  - demo_page | Science and Technology\n  - funny_folks | Comedy", screen);
            Assert.DoesNotContain("bob_garage", screen);

            Do("tap funny_folks");
            Assert.StartsWith("== funny_folks", Screen);
        }

        [Fact]
        public void CreateSendsTheCategoryIdAndTheListAndItsEditFormShowThePageAfterANewStart()
        {
            OpenPages();
            Do("tap Create page");
            Do("type Txt_Page_name pets");
            Do("type Txt_Page_title Pets");
            Do("type Editor_description All pets");
            Do("pick Picker_Category Sport");
            Do("tap Create");

            // The picker label Sport reaches the server as category id "16", and user_id is the
            // signed-in user "1". The new record is read back as "203".
            Assert.Equal(new[] { "pets", "Pets", "All pets", "16", "1" }, Fields(Page("203"), "page_name", "page_title", "page_description", "page_category", "user_id"));
            // The new page goes to the top of the list, ahead of demo_page.
            Assert.Contains("list CommunitiesListview:\n  - pets | Sport\n  - demo_page", Screen);

            // A new start with the same data opens the page whole.
            ResetStatics();
            OpenPages(active: false);
            // The statics were cleared, so the title, category label and description shown here
            // come from the reloaded data.
            Do("tap pets");
            var form = Screen;
            Assert.Contains("entry Txt_Page_title: Pets", form);
            Assert.Contains("picker Picker_Category: Sport", form);
            Assert.Contains("editor Editor_description: All pets", form);
        }

        [Fact]
        public void APageCreatedWithoutACategoryIsListedAndAfterANewStartItsUpdateSaves()
        {
            OpenPages();
            Do("tap Create page");
            Do("type Txt_Page_name bare");
            // Only a name is typed, and the title, description and category are left empty, yet
            // creating still reports success.
            Do("tap Create");
            var screen = Screen;
            Assert.Contains("said: toast success: Done", screen);
            Assert.Contains("list CommunitiesListview:\n  - bare", screen);

            ResetStatics();
            OpenPages(active: false);
            Do("tap bare");
            // After a restart the page without a category still opens its update form, and saving
            // a title returns to the list without an error toast.
            Assert.StartsWith("== Update page", Screen);
            Do("type Txt_Page_title Bare");
            Do("tap Update");
            Assert.Equal("Bare", Page("203").GetProperty("page_title").GetString());
            screen = Screen;
            Assert.StartsWith("== Pages", screen);
            Assert.DoesNotContain("toast error", screen);
        }

        [Fact]
        public void MyPageOpensFilledAndUpdateChangesTheServerTheListAndThePage()
        {
            OpenPages();
            Do("tap demo_page");
            var form = Screen;
            Assert.StartsWith("== Update page", form);
            Assert.Contains("entry Txt_Page_name: demo_page", form);
            Assert.Contains("entry Txt_Page_title: Demo Page", form);
            Assert.Contains("picker Picker_Category: Science and Technology", form);
            Assert.Contains("editor Editor_description: All about demos", form);

            Do("type Txt_Page_name demos");
            Do("type Txt_Page_title Demo Things");
            Do("tap Update");
            // Only the name and title were edited. The description and category id "15" must come
            // back unchanged from the server.
            Assert.Equal(new[] { "demos", "Demo Things", "All about demos", "15" }, Fields(Page("202"), "page_name", "page_title", "page_description", "page_category"));
            Assert.Contains("  - demos | Science and Technology", Screen);
            Do("tap demos");
            Assert.Contains("entry Txt_Page_title: Demo Things", Screen);
            // The local communities table under the phone folder follows the edit too: the name
            // and type id change, and the stored picture path still ends in page202.jpg.
            using (var db = new global::SQLite.SQLiteConnection(Path.Combine(Folder, "phone", "CommunitiesTableDB.db3")))
            {
                var row = db.Table<CommunitiesDB>().Single(c => c.CommunityID == "202");
                Assert.Equal(("demos", "15"), (row.CommunityName, row.CommunityTypeID));
                Assert.EndsWith("/media/page202.jpg", row.CommunityPicture);
            }
        }

        [Fact]
        public void AvatarUploadGivesThePageThePickedPicture()
        {
            OpenPages();
            Do("tap demo_page");
            // PickedFile is set and the file written before the tap, because Upload avatar sends
            // whatever file that path names.
            PhoneHost.PickedFile = Path.Combine(Folder, "logo.png");
            File.WriteAllBytes(PhoneHost.PickedFile, Store.TinyPng);
            Do("tap Upload avatar");

            // The upload completes in the background, so the test waits until the avatar points at
            // an uploaded media path before it reads the uploads.
            WaitFor(() => Page("202").GetProperty("avatar").GetString().StartsWith("media/up"));
            var upload = ServerState().GetProperty("uploads")[0];
            Assert.Equal("logo.png", upload.GetProperty("file_name").GetString());
            // The page's avatar is exactly the path the server recorded for the first upload.
            Assert.Equal(upload.GetProperty("path").GetString(), Page("202").GetProperty("avatar").GetString());
        }
    }
}
