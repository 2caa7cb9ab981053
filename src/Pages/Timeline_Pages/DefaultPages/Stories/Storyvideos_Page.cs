using System;
using Xamarin.Forms;
using ZalviVex.Classes;
using ZalviVex.Languish;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    public class Storyvideos_Page : ContentPage
    {
        private readonly Story _story;

        public Storyvideos_Page(Story story)
        {
            _story = story;
            BindingContext = story;
            Title = story.Title;

            // The story's video plays in a WebView pointed at its URL.
            var videoView = new WebView
            {
                Source = story.filename,
                HeightRequest = 300,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var avatarImage = new Image { WidthRequest = 40, HeightRequest = 40, Aspect = Aspect.AspectFill };
            avatarImage.SetBinding(Image.SourceProperty, "User_avatar");

            var userName = new Label { FontSize = 14, TextColor = Color.FromHex("#444444"), FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
            userName.SetBinding(Label.TextProperty, "User_Name");

            var titleLabel = new Label { FontSize = 16, TextColor = Color.FromHex("#444444"), FontAttributes = FontAttributes.Bold };
            titleLabel.SetBinding(Label.TextProperty, "Title");

            var layout = new StackLayout
            {
                Padding = new Thickness(10),
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { avatarImage, userName } },
                    videoView,
                    titleLabel
                }
            };

            // Same delete action as Story_Page, for the owner only.
            if (story.Is_Owner == "True")
            {
                var deleteButton = new Button { Text = AppResources.Label3_Delete };
                deleteButton.Clicked += DeleteButton_OnClicked;
                layout.Children.Add(deleteButton);
            }

            Content = layout;
        }

        private async void DeleteButton_OnClicked(object sender, EventArgs e)
        {
            try
            {
                Story_Page.Trachdata = _story;
                await Navigation.PopAsync();
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
