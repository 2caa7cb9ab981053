/*
 * Checks the app's top-level navigation: the four tabs, the More list and the page type each entry
 * opens, and the My profile screen with its See all lists, its update button and its offline
 * fallback. Tests tap by visible text and compare the rendered Screen text or the type of
 * PhoneHost.CurrentPage.
 */
using System;
using Xunit;
using ZalviVex.Pages;
using ZalviVex.Pages.Movies;
using ZalviVex.Pages.Tabs;
using ZalviVex.Pages.Timeline_Pages;
using ZalviVex.Pages.Timeline_Pages.DefaultPages;
using ZalviVex.Pages.Timeline_Pages.DefaultPages.Events;
using ZalviVex.Pages.Timeline_Pages.SettingsNavPages;
using ZalviVex.Phone;

namespace ZalviVex.Tests
{
    /// <summary>The main tab bar, the More list and my profile.</summary>
    public class MainTabsTests : PhoneTest
    {
        [Fact]
        public void TheTabBarHasItsFourTabsInOrderEachShowingItsTitle()
        {
            Start(active: true);
            // Brackets mark the selected tab, which is News feed at start.
            Assert.Contains("tabs: [News feed] | Notifications | Trending | More", Screen);
            Assert.Contains("label: News feed", Screen);
            foreach (var tab in new[] { "Notifications", "Trending" })
            {
                Do("tap " + tab);
                Assert.Contains("label: " + tab, Screen);
            }
        }

        [Fact]
        public void MoreListsTheScreensAndEachOneOpens()
        {
            Start(active: true);
            Do("tap More");
            // The entries and their order are fixed, so all eight rows are matched as one string.
            Assert.Contains("list ScreensListview:\n  - My profile\n  - Stories\n  - Movies\n  - Events\n  - Groups\n  - Pages\n  - Invite friends\n  - Settings", Screen);

            var screens = new (string Title, Type Page)[]
            {
                ("My profile", typeof(MyProfilePage)), ("Stories", typeof(Status_Page)), ("Movies", typeof(MoviesPage)),
                ("Events", typeof(Events_Page)), ("Groups", typeof(GroupsListPage)), ("Pages", typeof(CommunitiesPage)),
                ("Invite friends", typeof(InviteFriendsPage)), ("Settings", typeof(General_Page)),
            };
            // Each title must open a page of the paired type, and back must return to
            // ItemListPage, the More list, before the next tap.
            foreach (var (title, page) in screens)
            {
                Do("tap " + title);
                Assert.IsType(page, PhoneHost.CurrentPage);
                Do("back");
                Assert.IsType<ItemListPage>(PhoneHost.CurrentPage);
            }
        }

        [Fact]
        public void MyProfileShowsTheDownloadedProfileAndSeeAllOpensTheFullListsAndOfflineTheStoredOne()
        {
            Start(active: true);
            Do("tap More");
            Do("tap My profile");

            var screen = Screen;
            Assert.StartsWith("== My profile", screen);
            Assert.Contains("toolbar: Update my profile", screen);
            // These come from the seeded server data: name, about text, follow counts, and the
            // followed users, groups and pages.
            foreach (var text in new[] { "Demo User", "Hello there", "Following 2   Followers 2", "Alice Smith", "Carol White", "funny_folks", "bob_garage", "demo_page" })
                Assert.Contains("label: " + text, screen);

            // Each See all button opens a full list with the given title that holds a row also
            // shown on the profile.
            foreach (var (button, title, row) in new[] { ("FollowersSeeAll", "All Contacts", "Carol White"), ("GroupsSeeAll", "All Groups", "funny_folks"), ("PagesSeeAll", "All Pages", "demo_page") })
            {
                Do("tap " + button);
                Assert.Contains($"== {title}\n", Screen);
                Assert.Contains("  - " + row, Screen);
                Do("back");
            }

            Do("tap Update my profile");
            Assert.IsType<Update_MyProfile_Page>(PhoneHost.CurrentPage);

            // A new start offline shows the stored profile.
            ResetStatics();
            // Start without arguments after ResetStatics relaunches the app, and going offline
            // before opening means the profile must come from what the first visit stored.
            Start();
            Do("offline");
            Do("tap More");
            Do("tap My profile");
            Assert.Contains("label: Demo User", Screen);
        }
    }
}
