/*
 * Carries one entry for a near-me list: text fields for identity, name, place, last-seen time,
 * connectivity and the look of an action button, plus an image of the user. Each setter returns
 * early on an unchanged value; otherwise it stores the value and calls OnPropertyChanged with no
 * arguments, so the compiler supplies the property's name. The event is field-like, and its
 * compiler-generated backing field is excluded from serialization.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace ZalviVex.Classes
{
    /// <summary>
    /// Button visibility, color, text color and image are held as plain strings with no validation
    /// here, so a misspelled value is stored and announced like any other.
    /// </summary>
    public class Near_Me : INotifyPropertyChanged
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set
            {
                // Ordinal, case-exact comparison: changing "a1" to "A1" notifies, while null to
                // null does not.
                if (string.Equals(_ID, value, StringComparison.Ordinal))
                    return;
                _ID = value;
                // No name is passed, so [CallerMemberName] fills in "ID" at compile time; renaming
                // the property therefore keeps the notification in step without editing a string.
                OnPropertyChanged();
            }
        }

        private string _Result_ID;
        public string Result_ID
        {
            get { return _Result_ID; }
            set
            {
                if (string.Equals(_Result_ID, value, StringComparison.Ordinal))
                    return;
                _Result_ID = value;
                OnPropertyChanged();
            }
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set
            {
                if (string.Equals(_Name, value, StringComparison.Ordinal))
                    return;
                _Name = value;
                OnPropertyChanged();
            }
        }

        private ImageSource _User_Image;
        public ImageSource User_Image
        {
            get { return _User_Image; }
            set
            {
                // The static object.Equals is null-safe and returns true for two nulls. For
                // non-null values it calls the instance Equals, which is reference equality unless
                // ImageSource overrides it; absent an override, a new source object notifies even
                // if it shows the same picture.
                if (Equals(_User_Image, value))
                    return;
                _User_Image = value;
                OnPropertyChanged();
            }
        }

        private string _ThumbnailHeight;
        public string ThumbnailHeight
        {
            get { return _ThumbnailHeight; }
            set
            {
                if (string.Equals(_ThumbnailHeight, value, StringComparison.Ordinal))
                    return;
                _ThumbnailHeight = value;
                OnPropertyChanged();
            }
        }

        private string _Url;
        public string Url
        {
            get { return _Url; }
            set
            {
                if (string.Equals(_Url, value, StringComparison.Ordinal))
                    return;
                _Url = value;
                OnPropertyChanged();
            }
        }


        private string _GPS_place;
        public string GPS_place
        {
            get { return _GPS_place; }
            set
            {
                if (string.Equals(_GPS_place, value, StringComparison.Ordinal))
                    return;
                _GPS_place = value;
                OnPropertyChanged();
            }
        }

        private string _Last_Seen;
        public string Last_Seen
        {
            get { return _Last_Seen; }
            set
            {
                if (string.Equals(_Last_Seen, value, StringComparison.Ordinal))
                    return;
                _Last_Seen = value;
                OnPropertyChanged();
            }
        }

        private string _ButtonVisibilty;
        public string ButtonVisibilty
        {
            get { return _ButtonVisibilty; }
            set
            {
                if (string.Equals(_ButtonVisibilty, value, StringComparison.Ordinal))
                    return;
                _ButtonVisibilty = value;
                OnPropertyChanged();
            }
        }

        private string _ButtonColor;
        public string ButtonColor
        {
            get { return _ButtonColor; }
            set
            {
                if (string.Equals(_ButtonColor, value, StringComparison.Ordinal))
                    return;
                _ButtonColor = value;
                OnPropertyChanged();
            }
        }

        private string _ButtonTextColor;
        public string ButtonTextColor
        {
            get { return _ButtonTextColor; }
            set
            {
                if (string.Equals(_ButtonTextColor, value, StringComparison.Ordinal))
                    return;
                _ButtonTextColor = value;
                OnPropertyChanged();
            }
        }

        private string _ButtonImage;
        public string ButtonImage
        {
            get { return _ButtonImage; }
            set
            {
                if (string.Equals(_ButtonImage, value, StringComparison.Ordinal))
                    return;
                _ButtonImage = value;
                OnPropertyChanged();
            }
        }

        private string _connectivitySystem;
        public string connectivitySystem
        {
            get { return _connectivitySystem; }
            set
            {
                if (string.Equals(_connectivitySystem, value, StringComparison.Ordinal))
                    return;
                _connectivitySystem = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// The field: target puts [NonSerialized] on the hidden delegate field that the compiler
        /// creates for this event, because the attribute cannot be applied to the event itself.
        /// </summary>
        [field:NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called with no argument from a member that is not a property, the reported name becomes
        /// that member's name, so code outside the setters should pass the property name
        /// explicitly.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
