using Xamarin.Forms;

namespace ZalviVex.CustomRenders
{
    /// <summary>
    /// The description editor of the group and page forms; the phone draws it as an Editor.
    /// </summary>
    public class CustomDesPageEditor : Editor
    {
    }
}
