using Xamarin.Forms;

namespace ZalviVex.Pages.Tabs
{
    /// <summary>
    /// The trending tab of the main tab bar: it shows its title.
    /// </summary>
    public class TrendingPage : ContentPage
    {
        public TrendingPage()
        {
            var titleLabel = new Label
            {
                FontSize = 18,
                TextColor = Color.FromHex("#444444"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // AndroidStyle sets the title after building the page, so the label follows it.
            titleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
            Content = titleLabel;
        }
    }
}
