/*
 * A reusable content view for a status user cell that loads its XAML layout and exposes an image
 * source that bindings can read and set.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Messaging;
using Acr.UserDialogs;
using ZalviVex.Classes;
using XLabs.Ioc;

namespace ZalviVex.Pages.CustomCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Status_Users_Data_Template : ContentView
    {
        /// <summary>
        /// Defaults to null and binds two-way unless a binding specifies otherwise.
        /// </summary>
        public static BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(Status_Users_Data_Template), null, BindingMode.TwoWay);

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set
            {
                // Returns early on an equal value, so no change notification is raised.
                if (Equals(Image, value))
                    return;

                SetValue(ImageProperty, value);
                OnPropertyChanged(nameof(Image));
            }
        }

        public Status_Users_Data_Template()
        {
            try
            {
                // Exceptions are caught here, so construction still completes if the layout fails
                // to load.
                InitializeComponent();
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private async void OnImageTapped(object sender, EventArgs e)
        {


        }
    }
}
