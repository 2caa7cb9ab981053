/*
 * Code-behind for a reusable Xamarin.Forms view whose layout is loaded from XAML.
 */
using Xamarin.Forms;

namespace ZalviVex.Pages.CustomCells
{
	public partial class SocialHeaderTemplate : ContentView
	{
		public SocialHeaderTemplate()
		{
			// Builds the XAML layout; named elements are null until this runs.
			InitializeComponent();
		}
	}
}
