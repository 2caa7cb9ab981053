using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages
{
    public class UserProfilePage : ContentPage
    {
        public UserProfilePage(string userId, string source)
        {
        }
    }
}
