using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages
{
    public class TimelinePostsTab : ContentPage
    {
        public TimelinePostsTab()
        {
        }
    }
}
