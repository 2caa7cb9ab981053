/*
 * Code-behind for a XAML content page whose constructor only loads its compiled markup.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using ZalviVex.Pages.Timeline_Pages;
using System;
using ZalviVex.Languish;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FirstView : ContentPage
    {
        public FirstView()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception es)
            {
                // The exception text is built and discarded, so a markup load failure still yields
                // a page.
                es.ToString();
            }
        }
    }

	
}
