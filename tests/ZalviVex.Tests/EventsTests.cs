/*
 * Tests the events screens by driving the app with text commands and reading the rendered screen
 * as text: the paged list, an event's details, the user's own events, creating an event and the
 * offline panel. Each test opens the page with OpenEvents or its own steps, then checks Screen,
 * whose list rows Rows extracts without their "  - " prefix. Tests that create also read the
 * server's JSON through ServerState. The seed holds twelve events, so a first page of ten leaves
 * two for the next load.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZalviVex.Phone;

namespace ZalviVex.Tests
{
    /// <summary>Events_Page, its rows, event info, my events and a new event.</summary>
    public class EventsTests : PhoneTest
    {
        /// <summary>The rows of the list on screen.</summary>
        string[] Rows => Screen.Split('\n').Where(l => l.StartsWith("  - ")).Select(l => l[4..]).ToArray();

        /// <summary>
        /// Starts signed in and active, goes More then Events and waits for Event 12, the newest
        /// seeded event, so every caller begins with the first page loaded.
        /// </summary>
        void OpenEvents()
        {
            Start(active: true);
            Do("tap More");
            Do("tap Events");
            WaitFor(() => Screen.Contains("Event 12"));
        }

        [Fact]
        public void EventsListsTheSeedNewestFirstAndPagesByOffset()
        {
            OpenEvents();
            Assert.StartsWith("== Events", Screen);
            // A row is start date as day/month, name, location, start time, going count and
            // interested count, so Event 12 on 2025-01-17 shows as 17/01 with two going and one
            // interested.
            Assert.Equal("17/01 | Event 12 | Hall 12 | 10:00 | 2 | Going | 1 | Interested", Rows[0]);
            // Enumerable.Range(3, 10) yields 3 to 12; reversed it gives Event 12 down to Event 3,
            // so the first page holds ten rows, newest first.
            Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => "Event " + i), Rows.Select(r => r.Split(" | ")[1]));

            // The second-last row appearing asks for the events after the last one, once more at the end.
            Do("scroll");
            // After the scroll the two remaining events, 2 and 1, follow with no earlier row
            // repeated.
            Assert.Equal(Enumerable.Range(1, 12).Reverse().Select(i => "Event " + i), Rows.Select(r => r.Split(" | ")[1]));
            Do("scroll");
            // A further scroll finds nothing after Event 1 and must add no rows, so the count
            // stays at twelve.
            Assert.Equal(12, Rows.Length);
        }

        [Fact]
        public void TappingAnEventShowsItsInfo()
        {
            OpenEvents();
            Do("tap Event 12");
            var s = Screen;
            Assert.StartsWith("== Event 12", s);
            foreach (var text in new[] { "Alice Smith", "Hall 12", "2025-01-17", "10:00", "12:00", "Description of event 12" })
                Assert.Contains("label: " + text, s);
            // The counts must follow their labels in exactly this order, so the four lines are
            // matched as one string.
            Assert.Contains("label: Going\nlabel: 2\nlabel: Interested\nlabel: 1", s);
        }

        [Fact]
        public void MyEventsListsTheUsersOwnAndOpensTheirInfo()
        {
            OpenEvents();
            Do("tap myevent.png");
            Assert.StartsWith("== My events", Screen);
            // Only the events posted by the signed-in user appear, newest first as on the main
            // list.
            Assert.Equal(new[] { "Event 11", "Event 4" }, Rows.Select(r => r.Split(" | ")[1]));
            Do("tap Event 4");
            Assert.StartsWith("== Event 4", Screen);
            Assert.Contains("label: Hall 4", Screen);
        }

        [Fact]
        public void ANewEventIsCreatedAndShowsAfterARefresh()
        {
            OpenEvents();
            Do("tap Plus.png");
            Assert.StartsWith("== Create event", Screen);
            Do("type Txt_Event_name Picnic");
            Do("type Txt_Location Lake side");
            Do("type Editor_Description Bring food");
            Do("type Txt_Start_Date 2025-06-01");
            Do("type Txt_Start_Time 09:30");
            Do("type Txt_End_Date 2025-06-02");
            Do("type Txt_End_Time 18:00");
            Do("tap Create");

            var s = Screen;
            Assert.StartsWith("== Events", s);
            Assert.Contains("said: toast success: Done", s);
            // Single fails if the event reached the server twice or not at all.
            var ev = ServerState().GetProperty("events").EnumerateArray().Single(e => e.GetProperty("name").GetString() == "Picnic");
            // The id 13 is one past the twelve seeded events, and poster_id must be "1", the id of
            // the signed-in user.
            Assert.Equal(("13", "1", "Lake side", "Bring food"), (ev.GetProperty("id").GetString(), ev.GetProperty("poster_id").GetString(),
                ev.GetProperty("location").GetString(), ev.GetProperty("description").GetString()));
            Assert.Equal("2025-06-01 09:30 2025-06-02 18:00", string.Join(" ", new[] { "start_date", "start_time", "end_date", "end_time" }
                .Select(k => ev.GetProperty(k).GetString())));

            // Returning to the list does not reload it, so the new event shows only after a pull
            // to refresh, at the top with zero going and zero interested.
            Assert.DoesNotContain("Picnic", Screen);
            Do("refresh");
            Assert.Equal("01/06 | Picnic | Lake side | 09:30 | 0 | Going | 0 | Interested", Rows[0]);
            Do("tap myevent.png");
            Assert.Contains(Rows, r => r.Contains("Picnic"));
        }

        [Fact]
        public void ARejectedOrOfflineCreateShowsAnErrorAndKeepsTheForm()
        {
            OpenEvents();
            Do("tap Plus.png");
            Do("type Txt_Event_name Picnic");
            // "soon" is not a date, so the create is refused with an error toast and the form
            // stays open with its fields.
            Do("type Txt_Start_Date soon");
            Do("tap Create");
            var s = Screen;
            Assert.StartsWith("== Create event", s);
            Assert.Contains("said: toast error: Error", s);

            Do("type Txt_Start_Date 2025-06-01");
            // With a valid date but no connection the app sends nothing; the count check below
            // proves the server still has only its twelve events.
            Do("offline");
            Do("tap Create");
            s = Screen;
            Assert.StartsWith("== Create event", s);
            Assert.Contains("said: toast: Check your internet connection", s);
            Assert.Equal(12, ServerState().GetProperty("events").GetArrayLength());
        }

        [Fact]
        public void OfflineShowsTheOfflinePanelOnOpenAndOnRefresh()
        {
            Start(active: true);
            Do("tap More");
            Do("offline");
            Do("tap Events");
            var s = Screen;
            Assert.Contains("label: Offline mode\nlabel: Check your internet connection", s);
            // The offline panel replaces the page content, so the Create event button is hidden
            // too.
            Assert.DoesNotContain("button: Create event", s);

            // The panel hides the list; opening the page again online loads it.
            Do("back");
            Do("online");
            Do("tap Events");
            // Ten rows means the first page arrived; the offline refresh after it must clear them
            // and show the panel again.
            WaitFor(() => Rows.Length == 10);
            Do("offline");
            Do("refresh");
            Assert.Contains("label: Offline mode", Screen);
            Assert.Empty(Rows);
        }

        [Fact]
        public void ReopeningEventsShowsTheLoadedListWithoutTheSpinner()
        {
            OpenEvents();
            Do("back");
            Do("tap Events");
            // The second visit shows the ten rows already loaded, and IsRefreshing must be false
            // so no spinner is left running.
            Assert.Equal(10, Rows.Length);
            Assert.False(PhoneHost.CurrentPage.FindByName<ListView>("ListViewEvents").IsRefreshing);
        }
    }
}
