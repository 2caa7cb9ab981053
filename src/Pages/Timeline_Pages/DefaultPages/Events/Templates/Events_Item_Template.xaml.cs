using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Events_Item_Template : ContentView
    {
        /// <summary>
        /// One event row; the bound item is a Classes.Events.
        /// </summary>
        public Events_Item_Template()
        {
            InitializeComponent();
        }
    }
}
