/*
 * Holds the fields of one movie as strings, each behind a property that stores a new value and
 * raises PropertyChanged only when the value differs ordinally from the old one, so bound views
 * refresh only on real changes. Every setter passes its own property name as a literal to
 * OnPropertyChanged. OnPropertyChanged sends the event through a handler field, which the event's
 * explicit add and remove accessors maintain. No value is parsed or checked: views, release,
 * duration and the rest stay text exactly as assigned.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZalviVex.Classes
{
    /// <summary>
    /// Each property follows one order: compare, return early when equal, assign, then notify. Keep
    /// that order in any new property, so the event fires only after the field already holds the
    /// new value and a listener reading the property sees it.
    /// </summary>
    public class Movies : INotifyPropertyChanged
    {
        private string _id;
        public string id
        {
            get { return _id; }
            set
            {
                // Ordinal comparison is exact in case and culture. Changing "Drama" to "drama"
                // counts as a change and notifies, null to null returns early, and null to "" is a
                // change.
                if (string.Equals(_id, value, StringComparison.Ordinal))
                    return;
                _id = value;
                // The literal must match the property name exactly; if the property is renamed and
                // this string is not, bindings on the new name never hear of updates.
                OnPropertyChanged("id");
            }
        }

        private string _name;

        public string name
        {
            get { return _name; }
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                OnPropertyChanged("name");
            }
        }

        private string _genre;
        public string genre
        {
            get { return _genre; }
            set
            {
                if (string.Equals(_genre, value, StringComparison.Ordinal))
                    return;
                _genre = value;
                OnPropertyChanged("genre");
            }
        }

        private string _stars;
        public string stars
        {
            get { return _stars; }
            set
            {
                if (string.Equals(_stars, value, StringComparison.Ordinal))
                    return;
                _stars = value;
                OnPropertyChanged("stars");
            }
        }

        private string _producer;
        public string producer
        {
            get { return _producer; }
            set
            {
                if (string.Equals(_producer, value, StringComparison.Ordinal))
                    return;
                _producer = value;
                OnPropertyChanged("producer");
            }
        }

        private string _country;
        public string country
        {
            get { return _country; }
            set
            {
                if (string.Equals(_country, value, StringComparison.Ordinal))
                    return;
                _country = value;
                OnPropertyChanged("country");
            }
        }

        private string _release;
        public string release
        {
            get { return _release; }
            set
            {
                if (string.Equals(_release, value, StringComparison.Ordinal))
                    return;
                _release = value;
                OnPropertyChanged("release");
            }
        }

        private string _quality;
        public string quality
        {
            get { return _quality; }
            set
            {
                if (string.Equals(_quality, value, StringComparison.Ordinal))
                    return;
                _quality = value;
                OnPropertyChanged("quality");
            }
        }

        private string _duration;
        public string duration
        {
            get { return _duration; }
            set
            {
                if (string.Equals(_duration, value, StringComparison.Ordinal))
                    return;
                _duration = value;
                OnPropertyChanged("duration");
            }
        }

        private string _description;
        public string description
        {
            get { return _description; }
            set
            {
                if (string.Equals(_description, value, StringComparison.Ordinal))
                    return;
                _description = value;
                OnPropertyChanged("description");
            }
        }

        private string _cover;
        public string cover
        {
            get { return _cover; }
            set
            {
                if (string.Equals(_cover, value, StringComparison.Ordinal))
                    return;
                _cover = value;
                OnPropertyChanged("cover");
            }
        }

        private string _source;
        public string source
        {
            get { return _source; }
            set
            {
                if (string.Equals(_source, value, StringComparison.Ordinal))
                    return;
                _source = value;
                OnPropertyChanged("source");
            }
        }
        private string _iframe;
        public string iframe
        {
            get { return _iframe; }
            set
            {
                if (string.Equals(_iframe, value, StringComparison.Ordinal))
                    return;
                _iframe = value;
                OnPropertyChanged("iframe");
            }
        }

        private string _video;
        public string video
        {
            get { return _video; }
            set
            {
                if (string.Equals(_video, value, StringComparison.Ordinal))
                    return;
                _video = value;
                OnPropertyChanged("video");
            }
        }

        /// <summary>
        /// Stored as text, so the equality check is textual too: going from "1200" to "01200"
        /// notifies even though both read as the same number.
        /// </summary>
        private string _views;
        public string views
        {
            get { return _views; }
            set
            {
                if (string.Equals(_views, value, StringComparison.Ordinal))
                    return;
                _views = value;
                OnPropertyChanged("views");
            }
        }

        private string _url;
        public string url
        {
            get { return _url; }
            set
            {
                if (string.Equals(_url, value, StringComparison.Ordinal))
                    return;
                _url = value;
                OnPropertyChanged("url");
            }
        }

        private string _description_Long;
        public string description_Long
        {
            get { return _description_Long; }
            set
            {
                if (string.Equals(_description_Long, value, StringComparison.Ordinal))
                    return;
                _description_Long = value;
                // This literal includes the underscore and capital L, and it must keep matching
                // the property name character for character.
                OnPropertyChanged("description_Long");
            }
        }


        /// <summary>
        /// Backing store for the event's subscribers; [NonSerialized] keeps the delegates out of
        /// runtime field serialization, so saving a movie does not try to save the objects
        /// listening to it.
        /// </summary>
        [NonSerialized] private PropertyChangedEventHandler _propertyChanged;

        /// <summary>
        /// Explicit accessors route subscribing and unsubscribing to the field above. Using += on a
        /// null field creates the delegate, and -= with a handler that was never added leaves the
        /// field unchanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        /// <summary>
        /// The ?. operator reads the handler field once, so with no subscribers nothing is raised
        /// and no null reference occurs. Because the method is public and virtual, outside code can
        /// raise a refresh for any name and subclasses can add work.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
