using System;
using XLabs.Forms.Controls;
using Xamarin.Forms;

namespace ZalviVex.Pages.Timeline_Pages
{
    public partial class Update_MyProfile_Page
    {
        private StackLayout AboutStack;
        private Entry Firstname, LastName, AboutmeEntry, LocationEntery, FacebookEntery, GoogleEntery, LinkedinEntery, VkEntery, InstagramEntery, TwitterEntery, YoutubeEntery;
        private ExtendedButton Btn_Updatedata;

        public Update_MyProfile_Page()
        {
            InitializeComponent();
        }

        private void Btn_Updatedata_OnClicked(object sender, EventArgs e)
        {
        }
    }
}
