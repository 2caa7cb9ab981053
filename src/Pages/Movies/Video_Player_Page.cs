/*
 * Builds a movie screen in code: an embedded web view that plays the movie, above a scrolling list
 * of its details, each detail a caption joined to the movie's value. The page reads the movie
 * object once in the constructor, so later changes to that object do not show.
 */
using Xamarin.Forms;
using ZalviVex.Languish;

namespace ZalviVex.Pages.Movies
{
    public class Video_Player_Page : ContentPage
    {
        public Video_Player_Page(Classes.Movies movie)
        {
            Title = movie.name;

            // The movie plays from its video file, else from its source or iframe URL.
            string videoUrl = !string.IsNullOrEmpty(movie.video) ? movie.video
                : !string.IsNullOrEmpty(movie.source) ? movie.source : movie.iframe;

            // Captions come from AppResources and follow the app language, while the values print
            // as they are stored on the movie.
            var details = new StackLayout
            {
                Padding = new Thickness(10),
                Children =
                {
                    new Label { Text = movie.name, FontSize = 18, FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#444444") },
                    DetailLabel(AppResources.Label3_Genre, movie.genre),
                    DetailLabel(AppResources.Label3_Stars, movie.stars),
                    DetailLabel(AppResources.Label3_Producer, movie.producer),
                    DetailLabel(AppResources.Label3_Country, movie.country),
                    DetailLabel(AppResources.Label3_Release, movie.release),
                    DetailLabel(AppResources.Label3_Quality, movie.quality),
                    DetailLabel(AppResources.Label3_Duration, movie.duration),
                    new Label { Text = movie.views + " " + AppResources.Label3_Views, FontSize = 13, TextColor = Color.FromHex("#A1A1A1") },
                    new Label { Text = movie.description_Long, FontSize = 14, TextColor = Color.FromHex("#444444") }
                }
            };

            Content = new StackLayout
            {
                Children =
                {
                    new WebView { Source = videoUrl, HeightRequest = 250 },
                    new ScrollView { Content = details, VerticalOptions = LayoutOptions.FillAndExpand }
                }
            };
        }

        private static Label DetailLabel(string caption, string value)
        {
            // A missing value leaves just the caption and colon, so the caption "Genre" gives
            // "Genre: ".
            return new Label { Text = caption + ": " + value, FontSize = 13, TextColor = Color.FromHex("#444444") };
        }
    }
}
