using System.Collections.ObjectModel;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages
{
    public class SocialGroup : ContentPage
    {
        public SocialGroup(string groupId, string status)
        {
        }
    }
}
