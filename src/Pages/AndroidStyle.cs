/*
 * Builds the main tabbed screen on a bottom bar with four tabs: the timeline feed, notifications,
 * trending items and a more list, each with an icon and a localized title. Theme flags from
 * Settings then color the bar and every tab before the tabs are added, and another setting can
 * hide the navigation bar. The notifications tab is also exposed through a static field.
 */
using Xamarin.Forms;
using BottomBar.XamarinForms;
using ZalviVex.Pages.Timeline_Pages;
using ZalviVex.Languish;
using ZalviVex.Pages.Tabs;
using ZalviVex.Pages.Timeline_Pages.DefaultPages;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages
{
    class AndroidStyle : BottomBarPage
    {
        /// <summary>
        /// Reassigned each time this page is constructed, so it points at the notifications tab of
        /// the most recently built instance.
        /// </summary>
        public static NotificationsPage NotificationsPage;
        public AndroidStyle()
        {
            TimelinePostsTab homePage = new TimelinePostsTab
            {
                Icon = "Feedly.png",
                Title = AppResources.Label2_News_feed,
                BackgroundColor = Color.White
                
            };
            var MorePage = new ItemListPage
            {
                Icon = "NewsFeed.png",
                Title = AppResources.Label2_More,
                BackgroundColor = Color.White,
            };
            NotificationsPage = new NotificationsPage
            {
                Icon = "bell.png",
                Title = AppResources.Label_Notifications,
                BackgroundColor = Color.White,
            };
            var TrendingPage = new TrendingPage
            {
                Icon = "bolt.png",
                Title = AppResources.Label_Trending,
                BackgroundColor = Color.White,
            };

           

            // The three theme checks are separate ifs, not else-ifs, so if several flags are true
            // the later block wins; for example, Dark plus Light leaves the bar text black.
            if (Settings.DarkTheme)
            {
                BarTheme = BarThemeTypes.DarkWithoutAlpha;
                BarTextColor = Color.White;
            }

            if (Settings.LightTheme)
            {
                BarBackgroundColor = Color.FromHex("#f3f3f3");
                homePage.SetTabColor(Color.FromHex("#f3f3f3"));
                NotificationsPage.SetTabColor(Color.FromHex("#f3f3f3"));
                MorePage.SetTabColor(Color.FromHex("#f3f3f3"));
                TrendingPage.SetTabColor(Color.FromHex("#f3f3f3"));

                BarTextColor = Color.Black;
            }


            if (Settings.DefaultTheme)
            {
                homePage.SetTabColor(Color.FromHex(Settings.MainColor));
                NotificationsPage.SetTabColor(Color.FromHex(Settings.MainColor));
                MorePage.SetTabColor(Color.FromHex(Settings.MainColor));
                TrendingPage.SetTabColor(Color.FromHex(Settings.MainColor));

                BarTextColor = Color.White;
            }



            // Hides the enclosing navigation bar for this page.
            if (Settings.Show_Cutsom_Logo_And_Header_On_the_Top == true)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }


            // The order of these calls sets the tab order: feed, notifications, trending, more.
            Children.Add(homePage);
            Children.Add(NotificationsPage);
            Children.Add(TrendingPage);
            Children.Add(MorePage);
        }
    }
}
