/*
 * Code-behind for a Xamarin.Forms view whose content is declared in XAML.
 */
using Xamarin.Forms;

namespace ZalviVex.Pages.CustomCells
{
	public partial class UsersImageGrid : ContentView
	{
		public UsersImageGrid()
		{
			// Loads the paired XAML layout into this view.
			InitializeComponent ();
		}
	}
}
