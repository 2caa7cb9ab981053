/*
 * Bindable model of one story entry: ids, title and description, owner flag, the poster's name and
 * avatar, a thumbnail, author, file name, and lists of pictures and video references. Each setter
 * skips equal values and otherwise raises PropertyChanged with the property's exact name, which
 * bindings use to find what to refresh. Text fields compare ordinally, while picture and list
 * fields compare with object Equals.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace ZalviVex.Classes
{
    /// <summary>
    /// One story of the stories list: its pictures, videos and the user who posted it.
    /// </summary>
    public class Story : INotifyPropertyChanged
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set
            {
                // Ordinal comparison treats null and "" as different, so going from null to an
                // empty ID still raises a change.
                if (string.Equals(_ID, value, StringComparison.Ordinal))
                    return;
                _ID = value;
                OnPropertyChanged("ID");
            }
        }

        private string _User_id;
        public string User_id
        {
            get { return _User_id; }
            set
            {
                if (string.Equals(_User_id, value, StringComparison.Ordinal))
                    return;
                _User_id = value;
                OnPropertyChanged("User_id");
            }
        }

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set
            {
                if (string.Equals(_Title, value, StringComparison.Ordinal))
                    return;
                _Title = value;
                OnPropertyChanged("Title");
            }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set
            {
                if (string.Equals(_Description, value, StringComparison.Ordinal))
                    return;
                _Description = value;
                OnPropertyChanged("Description");
            }
        }

        private string _Is_Owner;
        public string Is_Owner
        {
            get { return _Is_Owner; }
            set
            {
                // Is_Owner is kept as text, not a bool, so any test against it must match the
                // exact string the setter received.
                if (string.Equals(_Is_Owner, value, StringComparison.Ordinal))
                    return;
                _Is_Owner = value;
                OnPropertyChanged("Is_Owner");
            }
        }

        private string _User_Name;
        public string User_Name
        {
            get { return _User_Name; }
            set
            {
                if (string.Equals(_User_Name, value, StringComparison.Ordinal))
                    return;
                _User_Name = value;
                OnPropertyChanged("User_Name");
            }
        }

        private ImageSource _User_avatar;
        public ImageSource User_avatar
        {
            get { return _User_avatar; }
            set
            {
                // Equals(object, object) is true for the same instance or for two nulls, so
                // reassigning the current avatar object raises nothing.
                if (Equals(_User_avatar, value))
                    return;
                _User_avatar = value;
                OnPropertyChanged("User_avatar");
            }
        }

        private ImageSource _Thumbnail;
        public ImageSource Thumbnail
        {
            get { return _Thumbnail; }
            set
            {
                if (Equals(_Thumbnail, value))
                    return;
                _Thumbnail = value;
                OnPropertyChanged("Thumbnail");
            }
        }

        private string _Author;
        public string Author
        {
            get { return _Author; }
            set
            {
                if (string.Equals(_Author, value, StringComparison.Ordinal))
                    return;
                _Author = value;
                OnPropertyChanged("Author");
            }
        }

        private string _filename;
        public string filename
        {
            get { return _filename; }
            set
            {
                if (string.Equals(_filename, value, StringComparison.Ordinal))
                    return;
                _filename = value;
                // The event name is the lowercase "filename", matching the property, so bindings
                // must use that exact casing.
                OnPropertyChanged("filename");
            }
        }

        private List<ImageSource> _ListofImages;
        public List<ImageSource> ListofImages
        {
            get { return _ListofImages; }
            set
            {
                // List<T> does not override Equals, so this check compares references: adding
                // pictures to the current list raises no event, and only assigning a new list
                // notifies.
                if (Equals(_ListofImages, value))
                    return;
                _ListofImages = value;
                OnPropertyChanged("ListofImages");
            }
        }

        private List<string> _Listofvideos;
        public List<string> Listofvideos
        {
            get { return _Listofvideos; }
            set
            {
                // The same reference rule holds for the video list; its entries are strings, while
                // the picture list holds ImageSource objects.
                if (Equals(_Listofvideos, value))
                    return;
                _Listofvideos = value;
                OnPropertyChanged("Listofvideos");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers the ?. call does nothing, so setters can run before the story is
        /// bound.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
