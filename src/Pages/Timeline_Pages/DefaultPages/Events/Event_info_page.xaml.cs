using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Event_info_page : ContentPage
    {
        /// <summary>
        /// Shows the details of the event tapped in a list.
        /// </summary>
        public Event_info_page(Classes.Events ev)
        {
            InitializeComponent();
            BindingContext = ev;
        }
    }
}
