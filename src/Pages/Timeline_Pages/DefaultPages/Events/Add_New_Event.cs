using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events
{
    public class Add_New_Event : ContentPage
    {
        public Add_New_Event()
        {
        }
    }
}
