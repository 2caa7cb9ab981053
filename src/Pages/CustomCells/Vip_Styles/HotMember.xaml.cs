/*
 * Code-behind for a view whose layout is defined in compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.CustomCells.Vip_Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HotMember 
    {
	    public HotMember ()
	    {
		    // Builds the elements declared in the XAML; named fields are null until this runs.
		    InitializeComponent ();
	    }
    }
}
