// Stand-in for the UXDivers.Artina.Shared library (Grial UI kit): the two controls and the
// FontAwesome font name ZalviVex uses, as plain Xamarin.Forms controls.
namespace UXDivers.Artina.Shared
{
    public class Button : Xamarin.Forms.Button { }

    public class CircleImage : Xamarin.Forms.Image { }

    public static class FontAwesome
    {
        public const string FontName = "FontAwesome";
    }
}
