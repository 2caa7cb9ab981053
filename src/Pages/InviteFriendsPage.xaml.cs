/*
 * Lists the device's phone contacts and opens an SMS invite to whichever one the user taps.
 * Contacts are read into a static observable collection shared by every instance of the page, so a
 * rebuilt page binds the existing list instead of scanning again, while the refresh button empties
 * it and scans anew. The scan asks for contacts permission, walks the contacts on a worker thread
 * into a local list, then appends that list to the bound collection back on the caller's thread.
 * Only one entry is kept per full name, holding the first number read for it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Newtonsoft.Json;
using Plugin.Contacts;
using Plugin.Contacts.Abstractions;
using Plugin.Messaging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InviteFriendsPage : ContentPage
    {
        public InviteFriendsPage()
        {
            try
            {
                InitializeComponent();

                // An empty shared collection means no earlier scan has filled it, so the contacts
                // are read now; otherwise the earlier result is shown as is.
                if (PhoneContactsItemsCollection.Count == 0)
                {
                    // The scan is async void and not awaited, so the constructor returns while
                    // contacts are still loading; the scan binds the list itself when it finishes.
                    GetPhoneContacts();
                }
                else
                {
                    ActionsListview.ItemsSource = PhoneContactsItemsCollection;
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// Row model for the list view; each setter raises PropertyChanged only when the value
        /// really changes, using ordinal comparison for strings.
        /// </summary>
        public class PhoneContacts : System.ComponentModel.INotifyPropertyChanged
        {
            int id;
            public int ID
            {
                get { return id; }
                set
                {
                    if (id == value)
                        return;
                    id = value;
                    OnPropertyChanged("ID");
                }
            }
            string phone;
            public string Phone
            {
                get { return phone; }
                set
                {
                    if (String.Equals(phone, value, StringComparison.Ordinal))
                        return;
                    phone = value;
                    OnPropertyChanged("Phone");
                }
            }
            string name;
            public string Name
            {
                get { return name; }
                set
                {
                    if (String.Equals(name, value, StringComparison.Ordinal))
                        return;
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
            string jsondata;
            public string JsonData
            {
                get { return jsondata; }
                set
                {
                    if (String.Equals(jsondata, value, StringComparison.Ordinal))
                        return;
                    jsondata = value;
                    OnPropertyChanged("JsonData");
                }
            }
            /// <summary>
            /// Keeps the event's backing field, and so its subscribers, out of serialization of the
            /// object.
            /// </summary>
            [field: NonSerializedAttribute()]
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

            public virtual void OnPropertyChanged(string propertyName)
            {
                System.ComponentModel.PropertyChangedEventHandler handler = this.PropertyChanged;
                if (handler != null)
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Static, so it outlives any single page and is shared by all instances; entries are only
        /// removed by the refresh handler.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<PhoneContacts>
            PhoneContactsItemsCollection = new System.Collections.ObjectModel.ObservableCollection<PhoneContacts>();

        public async void GetPhoneContacts()
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Loading...");

                var permissionSuccess = await CrossContacts.Current.RequestPermission();

                // Maps "FirstName LastName" to the first number seen for that name during this
                // scan; a null first or last name concatenates as empty, so a contact with only
                // last name Lee is keyed " Lee".
                System.Collections.Generic.Dictionary<string, string> numbersByName = new System.Collections.Generic.Dictionary<string, string>();
                if (permissionSuccess)
                {
                    CrossContacts.Current.PreferContactAggregation = false;

                    // The scan runs off the UI thread and fills a plain list; the bound collection
                    // is filled from it after the await, back on the UI thread.
                    var scanned = new System.Collections.Generic.List<PhoneContacts>();
                    await Task.Run(() =>
                    {
                        // With no contacts available the worker returns early and nothing is
                        // added, but the collection is still bound below.
                        if (CrossContacts.Current.Contacts == null)
                            return;

                        foreach (var contact in CrossContacts.Current.Contacts)
                        {
                            foreach (Phone phone in contact.Phones)
                            {
                                // A later phone or contact with the same full name keeps the
                                // number already stored.
                                if (!numbersByName.ContainsKey(contact.FirstName + " " + contact.LastName))
                                {
                                    numbersByName.Add(contact.FirstName + " " + contact.LastName, phone.Number);
                                }

                                // Checks both earlier results and this scan's entries; a name
                                // already listed ends the phone loop, skipping this contact.
                                // Example: two contacts named Ann Lee with 111 and 222 give one
                                // row, with phone 111.
                                var listedContact = PhoneContactsItemsCollection.Concat(scanned).FirstOrDefault(item => item.Name == contact.FirstName + " " + contact.LastName);
                                if (listedContact != null)
                                    break;


                                // Newtonsoft serializes the name/number pair as an object with Key
                                // and Value properties, for example Key "Ann Lee" and Value "111".
                                string json = JsonConvert.SerializeObject(numbersByName.FirstOrDefault(pair => pair.Key == contact.FirstName + " " + contact.LastName));

                                scanned.Add(new PhoneContacts
                                {
                                    Name = contact.FirstName + " " + contact.LastName,
                                    Phone = phone.Number,
                                    JsonData = json
                                });

                                // Only the contact's first phone becomes a row; a contact with no
                                // phones yields none.
                                break;
                            }
                        }
                    });
                    foreach (var item in scanned)
                        PhoneContactsItemsCollection.Add(item);
                }

                // Binding happens even when permission is refused, showing whatever the collection
                // already holds.
                ActionsListview.ItemsSource = PhoneContactsItemsCollection;

                UserDialogs.Instance.HideLoading();
            }
            catch (Exception e)
            {
                e.ToString();
                UserDialogs.Instance.HideLoading();
            }
        }

        private void ActionsListview_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                var contact = e.Item as PhoneContacts;
                if (contact != null)
                {
                    var messenger = MessagingPlugin.SmsMessenger;
                    // On a device that cannot send SMS the tap does nothing.
                    if (messenger.CanSendSms)
                    {
                        messenger.SendSms(contact.Phone, Settings.InviteSMSText);
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void ActionsListview_OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing the selection right away stops the row staying highlighted, so tapping
                // the same contact again still raises ItemTapped.
                ActionsListview.SelectedItem = null;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void RefreshContacts_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Must run before the scan, because the scan skips names already in the collection
                // and would otherwise add nothing.
                PhoneContactsItemsCollection.Clear();

                GetPhoneContacts();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

    }
}
