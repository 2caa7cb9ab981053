using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FFImageLoading.Forms;
using ZalviVex.Controls;
using ZalviVex.Dependencies;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XLabs.Forms.Controls;

namespace ZalviVex.Pages.Register_pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkThrough_Page3 : ContentPage
    {
        /// <summary>
        /// The contacts fetch starts only for the first instance, guarded by the static LoadPage3
        /// flag. The task is not awaited, so construction does not wait for it. The flag is set as
        /// soon as the call is made, so later instances never repeat it even if that fetch fails.
        /// </summary>
        public WalkThrough_Page3()
        {
            try
            {
                InitializeComponent();

                if (WalkthroughVariantPage.LoadPage3 == false)
                {
                    Functions.GetChatContacts(Settings.User_id , Settings.Session).ConfigureAwait(false);
                    WalkthroughVariantPage.LoadPage3 = true;
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        private void OnPrimaryActionButtonClicked(object sender, EventArgs e)
        {

            try
            {
                // The cast assumes this page sits directly inside a WalkthroughVariantPage. Any
                // other parent throws, which is caught and ignored, so the tap does nothing.
                var parent = (WalkthroughVariantPage) this.Parent;
                parent.GoToStep();
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        private void OnCloseButtonClicked(object sender, EventArgs e)
        {
            try
            {           
                // PopAsync is not awaited, so a failure inside the returned task is not caught by
                // this block.
                Navigation.PopAsync(true);
            }
            catch (Exception exception)
            {
                exception.ToString();
            }

        }
        public  async Task AnimateIn()
        {
            try
            {
                // All three items start together. Their different durations (500, 600, 700 ms)
                // make them finish in a staggered order.
                await Task.WhenAll(
                  AnimateItem(HeaderLabel,500),
                  AnimateItem(DescriptionLabel,600),
                  AnimateItem(GpsButton,700)
                );
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }


        async Task AnimateItem(View uiElement, uint duration)
        {
            try
            {
                // Scale and fade start together and run for half the duration, e.g. 250 ms of a
                // 500 ms item, so the grow ends before the shrink starts.
                var animationScale = uiElement.ScaleTo(1.5, duration / 2, Easing.CubicIn);

                // ContinueWith may run off the UI thread, so the shrink back to normal size is
                // posted to the main thread.
                var animationFade = uiElement.FadeTo(1, duration / 2, Easing.CubicInOut)
                    .ContinueWith(t =>
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            uiElement.ScaleTo(1, duration, Easing.CubicOut);
                        });
                    });

                // Only the grow and fade are awaited; the shrink is left running. A 500 ms item
                // therefore returns after 250 ms, while its shrink continues until about 750 ms.
                await Task.WhenAll(animationScale, animationFade);
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }


        void ResetAnimation()
        {
  
        }

        private void WalkThrough_Page3_OnAppearing(object sender, EventArgs e)
        {
            try
            {
                // The task is not awaited. AnimateIn catches its own exceptions, so nothing
                // surfaces here.
                AnimateIn();
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
        private void NextButtonClicked(object sender, EventArgs e)
        {
            try
            {
                using (var database = new LoginFunctions())
                {
                    // Only a row in "Registered" status is switched to "Active" and copied into
                    // Settings. Otherwise Settings are left as they were and the walkthrough still
                    // finishes.
                    if (database.GetLoginCredentialsStatus() == "Registered")
                    {
                        LoginTableDB login = database.GetLoginCredentials("Registered");
                        login.Status = "Active";
                        database.UpdateLoginCredentials(login);
                        Settings.Session = login.Session;
                        Settings.User_id = login.UserID;
                        Settings.Username = login.Username;
                    }
                }

                var parent = (WalkthroughVariantPage)this.Parent;
                parent.FinshTheWalkThroutPages();
            }
            catch (Exception)
            {
                // Any failure, from the database steps or from the parent cast, falls back to
                // pushing AndroidStyle modally.
                Navigation.PushModalAsync(new AndroidStyle());
            }
        }

        private void DounloudClicked(object sender, EventArgs e)
        {
          

        }


        private void GpsButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                // The GPS work is delegated to the platform's IMethods implementation. A missing
                // registration ends in an exception that is caught here.
                DependencyService.Get<IMethods>().EnableGPSLocation();      
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
