/*
 * Content view whose layout is declared in XAML that is compiled at build time; the code-behind
 * only builds that layout.
 */
namespace ZalviVex.Pages.CustomCells
{
	using global::Xamarin.Forms;

	using global::Xamarin.Forms.Xaml;

	using Plugin.Messaging;

	using Plugin.Contacts;

	using Acr.UserDialogs;



	using FFImageLoading.Forms;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Contact_DataUsers_Template : ContentView
	{
		public Contact_DataUsers_Template()
		{
			// Creates the XAML-declared child elements; without this call the view shows nothing.
			this.InitializeComponent();
		}
	}
}
