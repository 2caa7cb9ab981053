/*
 * Defines a settings page that only loads its XAML, and a bindable item holding three strings for
 * a color list. Each property setter stores a new value and raises PropertyChanged with that
 * property's name, so bound views refresh. A value equal to the current one, ignoring case, is
 * dropped without notification.
 */
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Media.Abstractions;
using System;
using Plugin.Contacts;
using Plugin.Contacts.Abstractions;
using System.Runtime.CompilerServices;

namespace ZalviVex.Pages.Timeline_Pages.SettingsNavPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class General_Page : ContentPage
    {
        public General_Page()
        {
            try
            {
                // Builds the controls declared in the page's XAML.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
    public class LedColorItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start null, and string.Equals treats null and null as equal, so assigning
        /// null to a fresh item raises no event.
        /// </summary>
        private string checkicon;
        private string colorText;
        private string checkiconColor;



        public string Checkicon
        {
            get { return checkicon; }
            set
            {
                // Because case is ignored, changing "Red" to "RED" keeps "Red" stored and raises
                // no event.
                if (string.Equals(checkicon, value, StringComparison.InvariantCultureIgnoreCase))
                    return;

                checkicon = value;
                // CallerMemberName fills in "Checkicon" here, so no name string is passed.
                OnPropertyChanged();
            }
        }

        public string ColorText
        {
            get { return colorText; }
            set
            {
                if (string.Equals(colorText, value, StringComparison.InvariantCultureIgnoreCase))
                    return;

                colorText = value;
                OnPropertyChanged();
            }
        }

        public string CheckiconColor
        {
            get { return checkiconColor; }
            set
            {
                if (string.Equals(checkiconColor, value, StringComparison.InvariantCultureIgnoreCase))
                    return;

                checkiconColor = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Virtual so a subclass can change how notifications are raised.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // ?. reads the event once, so the null check and the call use the same delegate.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
