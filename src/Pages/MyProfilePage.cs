using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages
{
    public class MyProfilePage : ContentPage
    {
        public static ObservableCollection<Profile.Follower> Follower_ListItems = new ObservableCollection<Profile.Follower>();
        public static ObservableCollection<Profile.Group> Group_ListItems = new ObservableCollection<Profile.Group>();
        public static ObservableCollection<Profile.Liked_Pages> Liked_Pages_ListItems = new ObservableCollection<Profile.Liked_Pages>();
        public MyProfilePage()
        {
        }
    }
}
