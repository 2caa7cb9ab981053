/*
 * Holds one event record as string properties plus a background image, and raises PropertyChanged
 * whenever a setter stores a different value, so bound views can refresh. Every setter follows the
 * same steps: compare the incoming value with its backing field, return early if they are equal,
 * otherwise store it and call OnPropertyChanged with the property's own name. String comparisons
 * are ordinal, so a change in letter case counts as a change, while the image uses object
 * equality. No setter parses or validates its input, so dates, times, counts and flags stay
 * exactly as the raw strings assigned.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace ZalviVex.Classes
{
    /// <summary>
    /// The only state is the backing fields and the event; the class does not link any two
    /// properties to each other.
    /// </summary>
    public class Events : INotifyPropertyChanged
    {

        private string _title;
        private string _subtitle;
        private string _url;
        private string _place;
        private string _author;
        private ImageSource _backgroundImage;
        /// <summary>
        /// Start_Time, End_Time and end_time each have their own field, so a value written through
        /// one is never seen through another.
        /// </summary>
        private string _start_time;
        private string _End_Time;
        private string _going;
        private string _intersted;
        private string _id;
        private string _name;
        private string _location;
        private string _description;
        private string _start_date;
        private string _Profile_url;
        private string _is_owner;
        private string _start_date_Sorted;
        private string _end_date;
        private string _end_time;
        private string _poster_id;
        private string _cover;
        private string _is_going;
        private string _is_interested;


        /// <summary>
        /// The field target puts NonSerialized on the event's hidden delegate field, so serializers
        /// that honour the attribute skip the subscriber list.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;


        public string Title
        {
            get { return _title; }
            set
            {
                // string.Equals treats two nulls as equal, so assigning null to a null field
                // raises nothing, but null versus an empty string does raise. For example,
                // changing "Party" to "party" raises the event, because ordinal comparison is
                // case-sensitive.
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;
                _title = value;
                // nameof ties the raised name to the property identifier, so renaming the property
                // also renames the notification that bindings listen for.
                OnPropertyChanged(nameof(Title));
            }
        }


        public string Subtitle
        {
            get { return _subtitle; }
            set
            {
                if (string.Equals(_subtitle, value, StringComparison.Ordinal))
                    return;
                _subtitle = value;
                OnPropertyChanged(nameof(Subtitle));
            }
        }

        public string Url
        {
            get { return _url; }
            set
            {
                if (string.Equals(_url, value, StringComparison.Ordinal))
                    return;
                _url = value;
                OnPropertyChanged(nameof(Url));
            }
        }


        public string Place
        {
            get { return _place; }
            set
            {
                if (string.Equals(_place, value, StringComparison.Ordinal))
                    return;
                _place = value;
                OnPropertyChanged(nameof(Place));
            }
        }


        public string Author
        {
            get { return _author; }
            set
            {
                if (string.Equals(_author, value, StringComparison.Ordinal))
                    return;
                _author = value;
                OnPropertyChanged(nameof(Author));
            }
        }


        /// <summary>
        /// This is the only non-string property, and nothing here loads or derives the image from
        /// Url or cover.
        /// </summary>
        public ImageSource BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                // The static object.Equals accepts null on either side, so it never throws, and
                // otherwise it relies on the instance's own Equals to decide whether the image
                // changed.
                if (Equals(_backgroundImage, value))
                    return;
                _backgroundImage = value;
                OnPropertyChanged(nameof(BackgroundImage));
            }
        }


        public string Start_Time
        {
            get { return _start_time; }
            set
            {
                if (string.Equals(_start_time, value, StringComparison.Ordinal))
                    return;
                _start_time = value;
                OnPropertyChanged(nameof(Start_Time));
            }
        }


        /// <summary>
        /// End_Time and end_time, further down, differ only in case and are independent. Set
        /// whichever one a binding actually reads.
        /// </summary>
        public string End_Time
        {
            get { return _End_Time; }
            set
            {
                if (string.Equals(_End_Time, value, StringComparison.Ordinal))
                    return;
                _End_Time = value;
                OnPropertyChanged(nameof(End_Time));
            }
        }


        /// <summary>
        /// Going and is_going hold separate strings, so updating one leaves the other stale unless
        /// the caller sets both.
        /// </summary>
        public string Going
        {
            get { return _going; }
            set
            {
                if (string.Equals(_going, value, StringComparison.Ordinal))
                    return;
                _going = value;
                OnPropertyChanged(nameof(Going));
            }
        }

        /// <summary>
        /// The raised name is spelled exactly like this identifier, so any binding path must use
        /// the same spelling to receive updates.
        /// </summary>
        public string Intersted
        {
            get { return _intersted; }
            set
            {
                if (string.Equals(_intersted, value, StringComparison.Ordinal))
                    return;
                _intersted = value;
                OnPropertyChanged(nameof(Intersted));
            }
        }






        /// <summary>
        /// Notifications carry the lowercase name, and name-based binding matches case, so a
        /// binding to "Id" would not react to this property.
        /// </summary>
        public string id
        {
            get { return _id; }
            set
            {
                if (string.Equals(_id, value, StringComparison.Ordinal))
                    return;
                _id = value;
                OnPropertyChanged(nameof(id));
            }
        }


        /// <summary>
        /// name and Title are separate fields. Setting one does not change or notify the other.
        /// </summary>
        public string name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                OnPropertyChanged(nameof(name));
            }
        }


        /// <summary>
        /// location and Place are also independent, so each must be assigned on its own.
        /// </summary>
        public string location
        {
            get { return _location; }
            set
            {
                if (string.Equals(_location, value, StringComparison.Ordinal))
                    return;
                _location = value;
                OnPropertyChanged(nameof(location));
            }
        }


        public string description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                OnPropertyChanged(nameof(description));
            }
        }


        /// <summary>
        /// start_date is stored verbatim as a string, so any ordering over it compares text, not
        /// calendar dates.
        /// </summary>
        public string start_date
        {
            get { return _start_date; }
            set
            {
                if (string.Equals(_start_date, value, StringComparison.Ordinal))
                    return;
                _start_date = value;
                OnPropertyChanged(nameof(start_date));
            }
        }

        public string Profile_url
        {
            get { return _Profile_url; }
            set
            {
                if (string.Equals(_Profile_url, value, StringComparison.Ordinal))
                    return;
                _Profile_url = value;
                OnPropertyChanged(nameof(Profile_url));
            }
        }

        public string is_owner
        {
            get { return _is_owner; }
            set
            {
                if (string.Equals(_is_owner, value, StringComparison.Ordinal))
                    return;
                _is_owner = value;
                OnPropertyChanged(nameof(is_owner));
            }
        }

        /// <summary>
        /// Nothing in this class computes this value from start_date. The caller must assign it, or
        /// it stays null.
        /// </summary>
        public string start_date_Sorted
        {
            get { return _start_date_Sorted; }
            set
            {
                if (string.Equals(_start_date_Sorted, value, StringComparison.Ordinal))
                    return;
                _start_date_Sorted = value;
                OnPropertyChanged(nameof(start_date_Sorted));
            }
        }

        public string end_date
        {
            get { return _end_date; }
            set
            {
                if (string.Equals(_end_date, value, StringComparison.Ordinal))
                    return;
                _end_date = value;
                OnPropertyChanged(nameof(end_date));
            }
        }

        public string end_time
        {
            get { return _end_time; }
            set
            {
                if (string.Equals(_end_time, value, StringComparison.Ordinal))
                    return;
                _end_time = value;
                OnPropertyChanged(nameof(end_time));
            }
        }

        /// <summary>
        /// poster_id is a plain string, and nothing here compares it with id or with any user
        /// identity.
        /// </summary>
        public string poster_id
        {
            get { return _poster_id; }
            set
            {
                if (string.Equals(_poster_id, value, StringComparison.Ordinal))
                    return;
                _poster_id = value;
                OnPropertyChanged(nameof(poster_id));
            }
        }

        /// <summary>
        /// cover is a raw string kept apart from BackgroundImage. Assigning it does not update the
        /// image.
        /// </summary>
        public string cover
        {
            get { return _cover; }
            set
            {
                if (string.Equals(_cover, value, StringComparison.Ordinal))
                    return;
                _cover = value;
                OnPropertyChanged(nameof(cover));
            }
        }

        /// <summary>
        /// Like the other flags, is_going is a string, so whatever value the caller assigns is
        /// stored as given.
        /// </summary>
        public string is_going
        {
            get { return _is_going; }
            set
            {
                if (string.Equals(_is_going, value, StringComparison.Ordinal))
                    return;
                _is_going = value;
                OnPropertyChanged(nameof(is_going));
            }
        }

        public string is_interested
        {
            get { return _is_interested; }
            set
            {
                if (string.Equals(_is_interested, value, StringComparison.Ordinal))
                    return;
                _is_interested = value;
                OnPropertyChanged(nameof(is_interested));
            }
        }



        /// <summary>
        /// Being public, this can raise a notification for any name, even one that is no property.
        /// Being virtual, a subclass can override it to add work, but the override must still
        /// invoke PropertyChanged or no setter will notify anyone.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            // ?. reads the event once, so a handler removed between the null check and the call
            // cannot cause a null reference.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
