using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    public class Storyvideos_Page : ContentPage
    {
        public Storyvideos_Page(Story story)
        {
        }
    }
}
