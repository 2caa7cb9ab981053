/*
 * Describes one user tied to an action on a post: user id, username and display name as text, with
 * an image and an icon as image sources. Setters skip equal values, comparing strings ordinally
 * and images with object.Equals. Otherwise they store the value, then notify by a literal property
 * name through an explicitly backed PropertyChanged event.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace ZalviVex.Classes
{
    public class PostActions : INotifyPropertyChanged
    {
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

        private string _Username;
        public string Username
        {
            get { return _Username; }
            set
            {
                if (string.Equals(_Username, value, StringComparison.Ordinal))
                    return;
                _Username = value;
                OnPropertyChanged("Username");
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
                OnPropertyChanged("Name");
            }
        }

        private ImageSource _Image;
        public ImageSource Image
        {
            get { return _Image; }
            set
            {
                // Two nulls return early; for non-null sources, absent an Equals override, only
                // the very same object counts as equal.
                if (Equals(_Image, value))
                    return;
                _Image = value;
                OnPropertyChanged("Image");
            }
        }

        private ImageSource _Icon;
        public ImageSource Icon
        {
            get { return _Icon; }
            set
            {
                if (Equals(_Icon, value))
                    return;
                _Icon = value;
                OnPropertyChanged("Icon");
            }
        }

        /// <summary>
        /// [NonSerialized] keeps subscriber delegates out of field serialization. Only the
        /// accessors below and OnPropertyChanged touch this field.
        /// </summary>
        [NonSerialized] private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        public virtual void OnPropertyChanged(string propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
