using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZalviVex.Pages;
using ZalviVex.Pages.Register_pages;
using ZalviVex.SQLite;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace ZalviVex
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // The stored login decides the first screen: the main tabs once the walkthrough is
            // finished ("Active"), the walkthrough for any other stored login.
            using (var login = new LoginFunctions())
            {
                var status = login.GetLoginCredentialsStatus();
                var row = login.GetLoginCredentials(status);
                if (row != null)
                {
                    Settings.User_id = row.UserID;
                    Settings.Session = row.Session;
                    Settings.Username = row.Username;
                }
                if (status == "Active")
                    MainPage = new NavigationPage(new AndroidStyle());
                else
                    MainPage = new NavigationPage(new WalkthroughVariantPage());
            }
        }
    }
}
