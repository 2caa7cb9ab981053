using Xamarin.Forms;
using ZalviVex.Classes;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    /// <summary>
    /// A story with a video: the video plays in a WebView pointed at its URL; the rest, and the
    /// owner's delete action, as on Story_Page.
    /// </summary>
    public class Storyvideos_Page : Story_Page
    {
        public Storyvideos_Page(Story story) : base(story, new WebView { Source = story.filename, HeightRequest = 300, VerticalOptions = LayoutOptions.FillAndExpand })
        {
        }
    }
}
