/*
 * Shows one story: the poster's avatar and name in a row, then a media view, the title and the
 * description, all bound by property name to the story, which is the binding context. The public
 * constructor passes an Image bound to Thumbnail, and a subclass can pass any other view through
 * the protected constructor. A delete button is added only when Is_Owner reads "True". Pressing it
 * parks the story in the static Trachdata and pops this page.
 */
using System;
using Xamarin.Forms;
using ZalviVex.Classes;
using ZalviVex.Languish;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    public class Story_Page : ContentPage
    {
        /// <summary>
        /// The story deleted on this page; Status_Page removes it, sends delete_story and clears it.
        /// </summary>
        public static Story Trachdata { get; set; }

        /// <summary>
        /// Kept so the click handler hands over the same story object the page was built with, even
        /// if BindingContext changes later.
        /// </summary>
        private readonly Story _story;

        public Story_Page(Story story) : this(story, StoryImage())
        {
        }

        private static Image StoryImage()
        {
            var storyImage = new Image { Aspect = Aspect.AspectFit, VerticalOptions = LayoutOptions.FillAndExpand };
            // The path resolves against the binding context, which the protected constructor sets
            // to the story, so this shows story.Thumbnail.
            storyImage.SetBinding(Image.SourceProperty, "Thumbnail");
            return storyImage;
        }

        /// <summary>
        /// Shows the story with <paramref name="media"/> as its picture or video.
        /// </summary>
        protected Story_Page(Story story, View media)
        {
            _story = story;
            BindingContext = story;
            // Copied once rather than bound, so a later change to story.Title does not reach the
            // page title.
            Title = story.Title;

            var avatarImage = new Image { WidthRequest = 40, HeightRequest = 40, Aspect = Aspect.AspectFill };
            avatarImage.SetBinding(Image.SourceProperty, "User_avatar");

            var userName = new Label { FontSize = 14, TextColor = Color.FromHex("#444444"), FontAttributes = FontAttributes.Bold, VerticalOptions = LayoutOptions.Center };
            userName.SetBinding(Label.TextProperty, "User_Name");

            var titleLabel = new Label { FontSize = 16, TextColor = Color.FromHex("#444444"), FontAttributes = FontAttributes.Bold };
            titleLabel.SetBinding(Label.TextProperty, "Title");

            var descriptionLabel = new Label { FontSize = 14, TextColor = Color.FromHex("#888888") };
            descriptionLabel.SetBinding(Label.TextProperty, "Description");

            var layout = new StackLayout
            {
                Padding = new Thickness(10),
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { avatarImage, userName } },
                    media,
                    titleLabel,
                    descriptionLabel
                }
            };

            // Only the owner of the story gets the delete action.
            if (story.Is_Owner == "True")
            {
                // The comparison is exact and case-sensitive, so "true" or "1" leave the button
                // out.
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
                // Assigned before PopAsync so the value is already set when the previous page
                // comes back.
                Trachdata = _story;
                await Navigation.PopAsync();
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }
    }
}
