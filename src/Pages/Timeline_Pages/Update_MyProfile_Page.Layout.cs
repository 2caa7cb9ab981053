/*
 * Builds the profile-edit page's layout in code: each field is a label-and-entry row made by
 * CreateRow and CreateEntry, stacked vertically, followed by an update button wired to
 * Btn_Updatedata_OnClicked, all inside a ScrollView.
 */
using ZalviVex.Languish;
using XLabs.Forms.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Update_MyProfile_Page : ContentPage
    {
        /// <summary>
        /// Shared by labels and entries so every row's text has the same color.
        /// </summary>
        private static readonly Color LabelTextColor = Color.FromHex("#444444");

        /// <summary>
        /// Assigns the page's named fields, and rows appear on screen in the order they are added.
        /// </summary>
        private void InitializeComponent()
        {
            // To Localize The TextViews
            Title = AppResources.Label3_Update_My_Profile;

            AboutStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Padding = new Thickness(5, 0, 0, 0),
                Margin = new Thickness(5)
            };

            //Firstname
            Firstname = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label_First_Name, Firstname));

            //Lastname
            LastName = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label_Last_Name, LastName));

            //About me 
            AboutmeEntry = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label_About_Me, AboutmeEntry));

            //Location
            LocationEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label_Location, LocationEntery));

            //facebook
            FacebookEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label2_Facebook, FacebookEntery));

            //Google
            GoogleEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label2_Google, GoogleEntery));

            //Linkedin
            LinkedinEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label2_Linkedin, LinkedinEntery));

            //Vkontakte
            VkEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label2_Vkontakte, VkEntery));

            //Instagram
            InstagramEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label2_Instagram, InstagramEntery));

            //Twitter
            TwitterEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label2_Twitter, TwitterEntery));

            //Youtube
            YoutubeEntery = CreateEntry();
            AboutStack.Children.Add(CreateRow(AppResources.Label_Youtube, YoutubeEntery));

            // Update
            Btn_Updatedata = new ExtendedButton
            {
                Text = AppResources.Label2_Update,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Btn_Updatedata.SetDynamicResource(VisualElement.StyleProperty, "PrimaryActionButtonStyle");
            Btn_Updatedata.Clicked += Btn_Updatedata_OnClicked;

            StackLayout buttonRow = new StackLayout
            {
                Margin = new Thickness(10, 30, 10, 30),
                Children =
                {
                    Btn_Updatedata
                }
            };
            AboutStack.Children.Add(buttonRow);

            Content = new ScrollView
            {
                Content = AboutStack,
            };
        }

        private static Entry CreateEntry()
        {
            var entry = new Entry
            {
                FontSize = 15,
                Placeholder = AppResources.Label_Empty,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 200,
                Margin = new Thickness(0, 8, 5, 0),
                TextColor = LabelTextColor
            };
            // Style is applied as a dynamic resource, so the entry follows a later change to
            // "BriterioTextEntryStyle" in the resources.
            entry.SetDynamicResource(VisualElement.StyleProperty, "BriterioTextEntryStyle");
            return entry;
        }

        /// <summary>
        /// The label sits first, and the entry's EndAndExpand pushes it to the row's far end.
        /// </summary>
        private static StackLayout CreateRow(string labelText, Entry entry)
        {
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(7, 3, 0, 0),
                Children =
                {
                    new Label
                    {
                        Text = labelText, FontSize = 15, FontAttributes = FontAttributes.None, Margin = new Thickness(0, 17, 5, 0), HorizontalOptions = LayoutOptions.Start,
                        TextColor = LabelTextColor
                    },
                    entry
                }
            };
        }
    }
}
