using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    public class Story_Page : ContentPage
    {
        public static Story Trachdata { get; set; }
        public Story_Page(Story story)
        {
        }
    }
}
