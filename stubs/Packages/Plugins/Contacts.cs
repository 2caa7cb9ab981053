// Stand-in for the Xam.Plugin.Contacts package: address-book reading as ZalviVex uses it.
// CrossContacts.Current is settable so a host can supply an implementation (null by default).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Plugin.Contacts.Abstractions
{
    public interface IContacts
    {
        Task<bool> RequestPermission();
        bool PreferContactAggregation { get; set; }
        IQueryable<Contact> Contacts { get; }
    }

    public class Contact
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public List<Phone> Phones { get; set; } = new List<Phone>();
    }

    public class Phone
    {
        public string Number { get; set; }
    }
}

namespace Plugin.Contacts
{
    public static class CrossContacts
    {
        public static Plugin.Contacts.Abstractions.IContacts Current { get; set; }
    }
}
