// Stand-in for the ThriveGmbH.BottomNavigationBar.XF package (namespace BottomBar.XamarinForms):
// a TabbedPage with a bar theme, and per-tab colours kept in an attached property.
using Xamarin.Forms;

namespace BottomBar.XamarinForms
{
    public class BottomBarPage : TabbedPage
    {
        public enum BarThemeTypes { Light, DarkWithAlpha, DarkWithoutAlpha }

        public BarThemeTypes BarTheme { get; set; }
    }

    public static class BottomBarPageExtensions
    {
        public static readonly BindableProperty TabColorProperty =
            BindableProperty.CreateAttached("TabColor", typeof(Color?), typeof(BottomBarPageExtensions), null);

        public static void SetTabColor(this Page page, Color? color) => page.SetValue(TabColorProperty, color);
    }
}
