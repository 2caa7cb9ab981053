using FFImageLoading.Forms;
using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages
{
    /// <summary>
    /// One photo of a photo grid, shown on its own; the photo comes from the bound Albums' Image.
    /// </summary>
    public class ImageCommentPage : ContentPage
    {
        public ImageCommentPage(Albums album)
        {
            BackgroundColor = Color.Black;

            var photo = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                LoadingPlaceholder = "ImagePlacholder.jpg",
                FadeAnimationEnabled = true
            };
            photo.SetBinding(Image.SourceProperty, "Image");

            Content = photo;
            BindingContext = album;
        }
    }
}
