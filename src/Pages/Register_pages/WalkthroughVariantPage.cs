using Xamarin.Forms;

namespace ZalviVex.Pages.Register_pages
{
    /// <summary>
    /// The first-run walkthrough: its three steps in order, one after the other.
    /// </summary>
    public class WalkthroughVariantPage : CarouselPage
    {
        // Each step's download runs once per process.
        public static bool LoadPage1 { get; set; }
        public static bool LoadPage2 { get; set; }
        public static bool LoadPage3 { get; set; }

        public WalkthroughVariantPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            Children.Add(new WalkThrough_Page1());
            Children.Add(new WalkThrough_Page2());
            Children.Add(new WalkThrough_Page3());
        }

        /// <summary>
        /// Shows the step after the one shown now.
        /// </summary>
        public void GoToStep()
        {
            var index = Children.IndexOf(CurrentPage);
            if (index + 1 < Children.Count)
                CurrentPage = Children[index + 1];
        }

        /// <summary>
        /// Leaves the walkthrough for the main tabs.
        /// </summary>
        public void FinshTheWalkThroutPages()
        {
            Application.Current.MainPage = new NavigationPage(new AndroidStyle());
        }
    }
}
