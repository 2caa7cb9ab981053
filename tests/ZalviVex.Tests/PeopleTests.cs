/*
 * Covers viewing another user's profile, the see-all lists, reporting a user, and editing the
 * signed-in profile. Results are checked against screen text, static lists and the server's JSON.
 * Reports flattens each server report to "user type [text]", so a whole run of reports compares as
 * one list. ServerUser reads one string field of a user by id. Several tests check that the static
 * lists holding the signed-in user's followers keep that user's data while other profiles are
 * opened, because those lists are shared across pages.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZalviVex.Classes;
using ZalviVex.Pages;
using ZalviVex.SQLite;

namespace ZalviVex.Tests
{
    /// <summary>Another user's profile, the see-all lists, reporting and updating my profile.</summary>
    public class PeopleTests : PhoneTest
    {
        void OpenMyProfile()
        {
            Start(active: true);
            Do("tap More");
            Do("tap My profile");
        }

        List<string> Reports() => ServerState().GetProperty("reports").EnumerateArray()
            .Select(r => r.GetProperty("report_user").GetString() + " " + r.GetProperty("report_type").GetString() + " [" + r.GetProperty("other_text").GetString() + "]").ToList();

        string ServerUser(string id, string key) => ServerState().GetProperty("users").EnumerateArray()
            .First(u => u.GetProperty("id").GetString() == id).GetProperty(key).GetString();

        [Fact]
        public void AFollowerOnMyProfileOpensTheirProfileWithTheirGroups()
        {
            OpenMyProfile();
            Do("tap See all");
            Do("tap Alice Smith");

            var alice = Screen;
            Assert.StartsWith("== Alice Smith", alice);
            Assert.Contains("label: Alice here", alice);
            // Alice's page shows her own counts, her follower Demo User and her group funny_folks.
            Assert.Contains("label: Following 1   Followers 1", alice);
            Assert.Contains("label: Demo User", alice);
            Assert.Contains("label: funny_folks", alice);

            // Viewing Alice leaves the signed-in user's name and lists alone.
            Assert.Equal("Demo User", Settings.UserFullName);
            // FollowerList and Follower_ListItems still hold Demo User's two followers, while
            // FollowerUserList holds Alice's single follower. The viewed user's followers go only
            // to FollowerUserList.
            Assert.Equal(new[] { "Alice Smith", "Carol White" }, Profile.FollowerList.Select(f => f.F_full_name));
            Assert.Equal(new[] { "Alice Smith", "Carol White" }, MyProfilePage.Follower_ListItems.Select(f => f.F_full_name));
            Assert.Equal(new[] { "Demo User" }, Profile.FollowerUserList.Select(f => f.F_full_name));
        }

        [Fact]
        public void SeeAllShowsAUsersListsAndOpensTheirItems()
        {
            OpenMyProfile();
            Do("tap FollowersSeeAll");
            Do("tap Carol White");
            Do("tap GroupsSeeAll");
            // The see-all groups list for Carol shows only carol_club, with its Education label.
            Assert.Contains("== All Groups\nlist GroupListview:\n  - carol_club | Education", Screen);
            Do("tap carol_club");
            var club = Screen;
            Assert.StartsWith("== carol_club\nlabel: carol_club\nlabel: Carol's Club\nlabel: Education\nlabel: About\nlabel: Learning together", club);
            // The club comes from Carol's list, and its page must not offer Update group to the
            // signed-in user.
            Assert.DoesNotContain("Update group", club);
            // Three backs return from the club to Carol's groups, then to Carol's profile, then to
            // the followers list, where Alice is tapped next.
            Do("back");
            Do("back");
            Do("back");

            Do("tap Alice Smith");
            Do("tap FollowersSeeAll");
            Assert.Contains("== All Contacts\nlist ContactsListview:\n  - Demo User", Screen);
            Do("tap Demo User");
            Assert.StartsWith("== Demo User", Screen);
            // Demo's profile refilled the shared lists; Alice's list keeps her followers, and her
            // profile reloads hers when it shows again.
            Do("back");
            // Back on Alice's contacts list, Carol must not appear, even though Demo's profile
            // loaded Carol as a follower into the shared lists.
            Assert.DoesNotContain("Carol White", Screen);
            Do("back");
            // Back on Alice's profile, FollowerUserList holds her one follower again.
            Assert.Equal(new[] { "Demo User" }, Profile.FollowerUserList.Select(f => f.F_full_name));
        }

        [Fact]
        public void ReportSendsTheReasonAndOtherNeedsItsText()
        {
            OpenMyProfile();
            Do("tap FollowersSeeAll");
            Do("tap Alice Smith");
            Do("tap Report");
            Do("tap Harassment");
            Do("tap SEND FEEDBACK");
            Assert.StartsWith("== Alice Smith", Screen);
            // Each report names user 2, the profile it was sent from, with the reason type and
            // empty text.
            Assert.Equal(new[] { "2 harassment []" }, Reports());

            // "Other" with no text: the server's message is shown and the page stays.
            Do("tap Report");
            Do("tap Other");
            Do("tap SEND FEEDBACK");
            var refused = Screen;
            Assert.StartsWith("== What's Wrong?", refused);
            // The server refuses "Other" without text, and its message appears in an alert while
            // the form stays open.
            Assert.Contains("said: alert: error: please describe the reason", refused);
            // The & must arrive intact in the stored report text, which the final list of reports
            // checks.
            Do("type OtherText fake shop & more");
            Do("tap SEND FEEDBACK");
            Assert.StartsWith("== Alice Smith", Screen);

            // Text left behind in "Other" is not sent with another reason.
            Do("tap Report");
            Do("tap Other");
            Do("type OtherText left behind");
            // Picking another reason after typing must send an empty text, not the leftover words.
            Do("tap Hate Speech");
            Do("tap SEND FEEDBACK");
            Assert.Equal(new[] { "2 harassment []", "2 other [fake shop & more]", "2 hate []" }, Reports());

            // Offline, sending shows an error and the page stays for another try.
            Do("tap Report");
            Do("tap Unauthorized Sales");
            Do("offline");
            Do("tap SEND FEEDBACK");
            var offline = Screen;
            Assert.StartsWith("== What's Wrong?", offline);
            // Only the alert prefix is checked, because the message depends on how the request
            // failed. Nothing crashes, and the server still holds three reports.
            Assert.Contains("said: alert: error: ", offline);
            Assert.DoesNotContain("crash", offline);
            Assert.Equal(3, Reports().Count);
        }

        [Fact]
        public void UpdateMyProfileChangesTheServerAndMyProfile()
        {
            OpenMyProfile();
            Do("tap Update my profile");
            var form = Screen;
            // Each entry shows its current value followed by " (", and the rest of the label is
            // not checked.
            Assert.Contains("entry Firstname: Demo (", form);
            Assert.Contains("entry AboutmeEntry: Hello there (", form);
            Assert.Contains("entry FacebookEntery: demo.fb (", form);

            Do("type Firstname Dana");
            Do("type AboutmeEntry New about");
            Do("tap Update");

            var profile = Screen;
            Assert.StartsWith("== My profile", profile);
            // The full name joins the new first name with the unchanged last name.
            Assert.Contains("label: Dana User", profile);
            Assert.Contains("label: New about", profile);
            Assert.Contains("said: toast success: Done", profile);
            Assert.Equal("Dana", ServerUser("1", "first_name"));
            Assert.Equal("New about", ServerUser("1", "about"));
            // The last name and facebook were never touched, so the update must not blank fields
            // the user left alone.
            Assert.Equal("User", ServerUser("1", "last_name"));
            Assert.Equal("demo.fb", ServerUser("1", "facebook"));
        }

        [Fact]
        public void AFailedUpdateKeepsTheFormAndTheStoredProfile()
        {
            OpenMyProfile();
            Do("tap Update my profile");
            Do("type Firstname Dana");

            Do("offline");
            Do("tap Update");
            Assert.Contains("said: toast: Check your internet connection", Screen);

            // An expired session: the server refuses the update.
            Do("online");
            // Setting Session directly makes the next request carry a session the server refuses.
            Settings.Session = "expired";
            Do("tap Update");
            var refused = Screen;
            Assert.StartsWith("== Update my profile", refused);
            Assert.Contains("said: toast error: Error", refused);
            // Neither the server nor the locally stored profile row takes the typed first name
            // after either failed update.
            Assert.Equal("Demo", ServerUser("1", "first_name"));
            using (var rows = new LoginUserProfileFunctions())
                Assert.Equal("Demo", rows.GetProfileCredentialsById("1").first_name);
        }
    }
}
