/*
 * Bindable record of one page or group in the lists: an id, name, type, type label, type id, an
 * image URL as text and a loaded picture. Every setter compares the new value with the stored one,
 * stores it and raises PropertyChanged under the property's own name. A view bound to any field
 * refreshes only when that field really changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace ZalviVex.Classes
{
    /// <summary>
    /// One of my pages or groups as the lists show it; CommunityType is "Pages" or "Groups".
    /// </summary>
    public class Communities : INotifyPropertyChanged
    {
        private string _CommunityID;
        public string CommunityID
        {
            get { return _CommunityID; }
            set
            {
                // Ordinal comparison matches exact characters, so "Pages" and "pages" are
                // different and a change between them notifies.
                if (string.Equals(_CommunityID, value, StringComparison.Ordinal))
                    return;
                _CommunityID = value;
                OnPropertyChanged("CommunityID");
            }
        }

        private string _CommunityName;
        public string CommunityName
        {
            get { return _CommunityName; }
            set
            {
                if (string.Equals(_CommunityName, value, StringComparison.Ordinal))
                    return;
                _CommunityName = value;
                OnPropertyChanged("CommunityName");
            }
        }

        private string _CommunityType;
        public string CommunityType
        {
            get { return _CommunityType; }
            set
            {
                if (string.Equals(_CommunityType, value, StringComparison.Ordinal))
                    return;
                _CommunityType = value;
                OnPropertyChanged("CommunityType");
            }
        }

        /// <summary>
        /// CommunityTypeLabel is a separate field from CommunityType; setting one never updates the
        /// other.
        /// </summary>
        private string _CommunityTypeLabel;
        public string CommunityTypeLabel
        {
            get { return _CommunityTypeLabel; }
            set
            {
                if (string.Equals(_CommunityTypeLabel, value, StringComparison.Ordinal))
                    return;
                _CommunityTypeLabel = value;
                OnPropertyChanged("CommunityTypeLabel");
            }
        }

        private string _CommunityTypeID;
        public string CommunityTypeID
        {
            get { return _CommunityTypeID; }
            set
            {
                if (string.Equals(_CommunityTypeID, value, StringComparison.Ordinal))
                    return;
                _CommunityTypeID = value;
                OnPropertyChanged("CommunityTypeID");
            }
        }

        /// <summary>
        /// The URL is a plain string; nothing here loads it into CommunityPicture, which is set on
        /// its own.
        /// </summary>
        private string _ImageUrlString;
        public string ImageUrlString
        {
            get { return _ImageUrlString; }
            set
            {
                if (string.Equals(_ImageUrlString, value, StringComparison.Ordinal))
                    return;
                _ImageUrlString = value;
                OnPropertyChanged("ImageUrlString");
            }
        }

        private ImageSource _CommunityPicture;
        public ImageSource CommunityPicture
        {
            get { return _CommunityPicture; }
            set
            {
                // Equals(object, object) accepts null on either side, so clearing the picture to
                // null notifies once and clearing it again does nothing.
                if (Equals(_CommunityPicture, value))
                    return;
                _CommunityPicture = value;
                OnPropertyChanged("CommunityPicture");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Virtual, so a subclass can hook every change; the ?. call does nothing when no view has
        /// subscribed.
        /// </summary>
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
