/*
 * Tests inviting phone contacts by SMS and the category list shared by the group and page pickers.
 * The first test points PhoneHost at a contacts file, watches the static contact collection for
 * changes raised off the test's thread and checks the list before and after a refresh. The second
 * opens both create forms, then stores the categories again through CatigoriesFunction and reads
 * them back.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using Xunit;
using ZalviVex.Pages;
using ZalviVex.Phone;
using ZalviVex.SQLite;

namespace ZalviVex.Tests
{
    /// <summary>Inviting the phone's contacts by SMS, and the categories the pickers show.</summary>
    public class InviteTests : PhoneTest
    {
        /// <summary>
        /// Unlike the other test files, these rows keep their "  - " prefix.
        /// </summary>
        static string[] Rows(string screen) => screen.Split('\n').Where(l => l.StartsWith("  - ")).ToArray();

        [Fact]
        public void InviteFriendsListsContactsWithAPhoneAndTextsTheTappedOne()
        {
            var contacts = Path.Combine(Folder, "contacts.txt");
            // Each line is first name;last name;comma-separated phones: Cy has no phone and must
            // be left out, and Ben has two, of which only the first, 555-0002, shows.
            File.WriteAllLines(contacts, new[] { "Ann;Lee;555-0001", "Ben;Ray;555-0002,555-0003", "Cy;Nophone;" });
            PhoneHost.ContactsFile = contacts;
            // The bound list changes on the UI thread only, on the first scan and on a refresh.
            var ui = System.Environment.CurrentManagedThreadId;
            var offUi = 0;
            // offUi counts CollectionChanged events raised on any thread other than the one
            // running this test.
            NotifyCollectionChangedEventHandler watch = (s, e) => { if (System.Environment.CurrentManagedThreadId != ui) offUi++; };
            // The collection is static, so the handler is attached before Start to catch the first
            // scan and detached before the assert so it does not outlive the test.
            InviteFriendsPage.PhoneContactsItemsCollection.CollectionChanged += watch;
            Start(active: true);

            Do("tap More");
            Do("tap Invite friends");
            var list = Screen;
            Assert.StartsWith("== Send SMS to", list);
            Assert.Equal(new[] { "  - Ann Lee | 555-0001", "  - Ben Ray | 555-0002" }, Rows(list));

            Do("tap Ben Ray");
            Assert.Contains("said: SMS to 555-0002: " + Settings.InviteSMSText, Screen);

            // The appended contact must appear after Refresh Contacts, with the first two still
            // listed once each.
            File.AppendAllLines(contacts, new[] { "Dee;Fox;555-0004" });
            Do("tap Refresh Contacts");
            Assert.Equal(new[] { "  - Ann Lee | 555-0001", "  - Ben Ray | 555-0002", "  - Dee Fox | 555-0004" }, Rows(Screen));
            InviteFriendsPage.PhoneContactsItemsCollection.CollectionChanged -= watch;
            Assert.Equal(0, offUi);
        }

        [Fact]
        public void TheCategoriesAreStoredOnceAndEveryPickerReadsThemBack()
        {
            Start(active: true);
            Do("tap More");
            Do("tap Groups");
            Do("tap Create group");
            // Both the group and the page create forms must offer the same 17 categories.
            Assert.Contains("picker Picker_Category:  (17 items)", Screen);
            Do("back");
            Do("back");
            Do("tap Pages");
            Do("tap Create page");
            Assert.Contains("(17 items)", Screen);

            using (var catigories = new CatigoriesFunction())
            {
                // Storing the list again adds nothing: a repeated id would make the read fail.
                catigories.Insert_Catigories_Credentials(catigories.AddIemsCatigorieses());
                var stored = catigories.Get_CatigoriesList_Credentials();
                // Ids run from "1", Other, to "17", Travel and Events, and the static
                // ListLValuesCat holds the same count.
                Assert.Equal(17, stored.Count);
                Assert.Equal("Other", stored["1"]);
                Assert.Equal("Travel and Events", stored["17"]);
                Assert.Equal(17, CatigoriesFunction.ListLValuesCat.Count);
            }
        }
    }
}
