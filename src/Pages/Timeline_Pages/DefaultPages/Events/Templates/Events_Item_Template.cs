using Xamarin.Forms;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Events.Templates
{
    public class Events_Item_Template : ContentView
    {
    }
}
