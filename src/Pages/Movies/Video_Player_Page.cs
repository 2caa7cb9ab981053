using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Movies
{
    public class Video_Player_Page : ContentPage
    {
        public Video_Player_Page(Classes.Movies movie)
        {
        }
    }
}
