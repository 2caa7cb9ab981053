/*
 * Holds one grid photo's picture and its thumbnail height for data binding; each setter stores a
 * new value and raises PropertyChanged under the property's name, so a bound view updates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace ZalviVex.Classes
{
    /// <summary>
    /// One photo of a photo grid.
    /// </summary>
    public class Albums : INotifyPropertyChanged
    {
        private ImageSource _Image;
        public ImageSource Image
        {
            get { return _Image; }
            set
            {
                // Setting the same picture again raises no event, so bound views do not redraw for
                // nothing.
                if (Equals(_Image, value))
                    return;
                _Image = value;
                OnPropertyChanged("Image");
            }
        }

        private string _ThumbnailHeight;
        public string ThumbnailHeight
        {
            get { return _ThumbnailHeight; }
            set
            {
                // The height is kept as text, and ordinal comparison means "100" and "100.0" count
                // as different values, so each notifies.
                if (string.Equals(_ThumbnailHeight, value, StringComparison.Ordinal))
                    return;
                _ThumbnailHeight = value;
                OnPropertyChanged("ThumbnailHeight");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
