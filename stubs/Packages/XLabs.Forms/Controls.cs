// Stand-in for the XLabs.Forms package (with XLabs.Core's ImageOrientation enum): only the
// controls and members ZalviVex uses. They render as plain Xamarin.Forms buttons.
using Xamarin.Forms;

namespace XLabs.Enums
{
    /// <summary>
    /// Only ImageToLeft is defined here; the XLabs enum also has ImageToRight, ImageOnTop and
    /// ImageOnBottom.
    /// </summary>
    public enum ImageOrientation { ImageToLeft }
}

namespace XLabs.Forms.Controls
{
    public class ExtendedButton : Button { }

    public class ImageButton : Button
    {
        public static readonly BindableProperty ImageHeightRequestProperty =
            BindableProperty.Create(nameof(ImageHeightRequest), typeof(int), typeof(ImageButton), default(int));
        public static readonly BindableProperty ImageWidthRequestProperty =
            BindableProperty.Create(nameof(ImageWidthRequest), typeof(int), typeof(ImageButton), default(int));
        public static readonly BindableProperty OrientationProperty =
            BindableProperty.Create(nameof(Orientation), typeof(XLabs.Enums.ImageOrientation), typeof(ImageButton), XLabs.Enums.ImageOrientation.ImageToLeft);

        public int ImageHeightRequest { get => (int)GetValue(ImageHeightRequestProperty); set => SetValue(ImageHeightRequestProperty, value); }
        public int ImageWidthRequest { get => (int)GetValue(ImageWidthRequestProperty); set => SetValue(ImageWidthRequestProperty, value); }
        public XLabs.Enums.ImageOrientation Orientation { get => (XLabs.Enums.ImageOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
    }
}
