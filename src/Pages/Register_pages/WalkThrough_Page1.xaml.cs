/*
 * A walkthrough step page that hides the navigation bar, requests the session profile once when
 * the network is reachable, and animates three labels in when the page appears. The profile
 * request is guarded by the static WalkthroughVariantPage.LoadPage1 flag, so it is shared across
 * instances. The primary button hands control back to the parent WalkthroughVariantPage, and the
 * close button pops the page.
 */
using System;
using ZalviVex.Controls;
using System.Threading.Tasks;
using Xamarin.Forms;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;

namespace ZalviVex.Pages.Register_pages
{
    public partial class WalkThrough_Page1 : ContentPage
    {
        // constructor
        public WalkThrough_Page1()
        {

            // The navigation bar is turned off before InitializeComponent builds the XAML layout.
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            try
            {
                // The profile is requested only when the reported status is anything other than
                // NotReachable. Any exception from resolving IDevice or reading the status is
                // caught, so construction still finishes.
                var status = Resolver.Resolve<IDevice>().Network.InternetConnectionStatus();
                if (status != NetworkStatus.NotReachable)
                {
                    LoadProfileData();
                }
            }
            catch (Exception ex)
            {
                var exception = ex.ToString();
            }

        }

        async public void LoadProfileData()
        {
            try
            {
                // Because LoadPage1 is static, only the first page instance built with a network
                // starts the request. The flag is set as soon as the call is started, before its
                // result arrives.
                if (WalkthroughVariantPage.LoadPage1 == false)
                {
                    Controls.LoginUserFunctions.GetSessionProfileData(Settings.User_id, Settings.Session).ConfigureAwait(false);
                    WalkthroughVariantPage.LoadPage1 = true;
                }

            }
            catch (Exception e)
            {
                var exception = e.ToString();
            }
        }


        void OnPrimaryActionButtonClicked(object sender, EventArgs e)
        {
            // The cast requires the direct Parent to be a WalkthroughVariantPage. Any other parent
            // makes the cast throw, and the catch absorbs it.
            try
            {
                ((WalkthroughVariantPage)Parent).GoToStep();
            }
            catch (Exception ex)
            {
                var exception = ex.ToString();
            }
        }


        void OnCloseButtonClicked(object sender, EventArgs e)
        {
            try
            {
                Navigation.PopAsync(true);
            }
            catch (Exception ex)
            {
                var exception = ex.ToString();
            }

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        public async Task AnimateIn()
        {
            try
            {
                // The three labels run at the same time with durations of 500, 600 and 700 ms. The
                // icon therefore finishes first and the description last.
                await Task.WhenAll(
                    AnimateItem(IconLabel, 500),
                    AnimateItem(HeaderLabel, 600),
                    AnimateItem(DescriptionLabel, 700));
            }
            catch (Exception ex)
            {
                var exception = ex.ToString();
            }
        }

        async Task AnimateItem(View uiElement, uint duration)
        {
            try
            {
                // The element grows to 1.5 while fading in over half the duration, then scales
                // back to 1. With 600 ms the grow and fade take 300 ms, after which a 600 ms
                // shrink starts.
                await Task.WhenAll(
                    uiElement.ScaleTo(1.5, duration / 2, Easing.CubicIn),
                    uiElement.FadeTo(1, duration / 2, Easing.CubicInOut).ContinueWith(a =>
                    {
                        // The continuation is marshalled back to the main thread before starting
                        // the shrink. The shrink is not part of the awaited set, so AnimateItem
                        // completes once the grow and fade end.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            uiElement.ScaleTo(1, duration, Easing.CubicOut);
                        });
                    }));
            }
            catch (Exception ex)
            {
                var exception = ex.ToString();
            }
        }

        void ResetAnimation()
        {
            try
            {
                // Setting opacity to zero gives the FadeTo to 1 in AnimateItem a hidden state to
                // start from.
                IconLabel.Opacity = 0;
                HeaderLabel.Opacity = 0;
                DescriptionLabel.Opacity = 0;

                OverlapedButtonContainer.BackgroundColor = BackgroundColor;
            }
            catch (Exception ex)
            {
                var exception = ex.ToString();
            }
        }

        private void NextButtonClicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This handler starts the entrance animation each time it runs, with exceptions from
        /// starting it caught.
        /// </summary>
        void WalkThrough_Page1_OnAppearing(object sender, EventArgs e)
        {

            try
            {
                AnimateIn();
            }
            catch (Exception ex)
            {
                var exception = ex.ToString();
            }
        }

        void WalkThrough_Page1_OnDisappearing(object sender, EventArgs e)
        {

        }
    }

}
