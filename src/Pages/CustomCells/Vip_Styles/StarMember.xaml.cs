/*
 * Code-behind for a view whose layout is defined in compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.CustomCells.Vip_Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StarMember
    {
	    public StarMember ()
	    {
		    // Loads the XAML markup into this instance; it must run before named elements are
		    // used.
		    InitializeComponent ();
	    }
    }
}
