/*
 * Base page for profile screens. A subclass calls BuildProfile with three item lists and three
 * page factories and gets a scrolling layout of cover, avatar, name, about, counts and three
 * sections with headers. The image and label fields stay null until BuildProfile runs, so a
 * subclass can fill them with data only after that call. Each "see all" button builds its target
 * page through the given factory on every click.
 */
using System;
using System.Collections;
using FFImageLoading.Forms;
using Xamarin.Forms;
using ZalviVex.Languish;
using ZalviVex.Pages.CustomCells;

namespace ZalviVex.Pages
{
    /// <summary>
    /// The layout that my profile and another user's profile share: cover, avatar, name, about,
    /// counts, and the followers, groups and liked pages, each with a "see all" button.
    /// </summary>
    public abstract class ProfilePageBase : ContentPage
    {
        /// <summary>
        /// These are open to subclasses so they can set sources and texts once the data arrives.
        /// </summary>
        protected CachedImage CoverImage, AvatarImage;
        protected Label NameLabel, AboutLabel, CountsLabel;
        protected Button FollowersSeeAll, GroupsSeeAll, PagesSeeAll;

        protected void BuildProfile(IEnumerable followerList, IEnumerable groupList, IEnumerable pageList, Func<Page> seeAllFollowers, Func<Page> seeAllGroups, Func<Page> seeAllPages)
        {
            BackgroundColor = Color.White;

            CoverImage = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 150, LoadingPlaceholder = "ImagePlacholder.jpg" };
            // TranslationY moves the 90-high avatar up by 45, half its height, so it overlaps the
            // cover; a translation does not change layout space, which leaves a gap below it.
            AvatarImage = new CachedImage { Aspect = Aspect.AspectFill, HeightRequest = 90, WidthRequest = 90, HorizontalOptions = LayoutOptions.Center, TranslationY = -45, LoadingPlaceholder = "UserPlaceholder.png" };
            // The -40 top margin pulls the name up into the gap the translated avatar leaves
            // behind.
            NameLabel = new Label { FontSize = 18, FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#444444"), HorizontalOptions = LayoutOptions.Center, Margin = new Thickness(0, -40, 0, 0) };
            AboutLabel = new Label { FontSize = 14, TextColor = Color.FromHex("#888888"), HorizontalOptions = LayoutOptions.Center };
            CountsLabel = new Label { FontSize = 13, TextColor = Color.FromHex("#444444"), HorizontalOptions = LayoutOptions.Center };

            // Followers use a cell template and run sideways inside a horizontal ScrollView;
            // groups and pages are plain text rows bound to G_group_name and P_page_name on their
            // items.
            var followers = CreateItems(followerList, new DataTemplate(typeof(Contact_DataUsers_Template)), StackOrientation.Horizontal);
            var groups = CreateItems(groupList, CreateTextTemplate("G_group_name"), StackOrientation.Vertical);
            var pages = CreateItems(pageList, CreateTextTemplate("P_page_name"), StackOrientation.Vertical);

            FollowersSeeAll = CreateSeeAll(seeAllFollowers);
            GroupsSeeAll = CreateSeeAll(seeAllGroups);
            PagesSeeAll = CreateSeeAll(seeAllPages);

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        CoverImage, AvatarImage, NameLabel, AboutLabel, CountsLabel,
                        CreateHeader(AppResources.Label_Followers, FollowersSeeAll),
                        new ScrollView { Orientation = ScrollOrientation.Horizontal, Content = followers },
                        CreateHeader(AppResources.Label_Groups, GroupsSeeAll),
                        groups,
                        CreateHeader(AppResources.Label_Pages, PagesSeeAll),
                        pages
                    }
                }
            };
        }

        private Button CreateSeeAll(Func<Page> seeAll)
        {
            var button = new Button { Text = AppResources.Label_See_All, FontSize = 12, HorizontalOptions = LayoutOptions.EndAndExpand };
            // The factory runs at click time, so each tap pushes a fresh page instead of reusing
            // one.
            button.Clicked += async (sender, e) => await Navigation.PushAsync(seeAll());
            return button;
        }

        private static StackLayout CreateHeader(string text, Button button)
        {
            // Header row: the bold title sits on the left, and EndAndExpand pushes the button to
            // the right.
            return new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 10, 10, 0),
                Children =
                {
                    new Label { Text = text, FontSize = 15, FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#444444"), VerticalOptions = LayoutOptions.Center },
                    button
                }
            };
        }

        private static StackLayout CreateItems(IEnumerable list, DataTemplate template, StackOrientation orientation)
        {
            var layout = new StackLayout { Orientation = orientation, Margin = new Thickness(10, 0, 10, 0) };
            // BindableLayout makes one child per item, with no scrolling or recycling of its own;
            // an observable list adds and removes children as it changes.
            BindableLayout.SetItemTemplate(layout, template);
            BindableLayout.SetItemsSource(layout, list);
            return layout;
        }

        /// <summary>
        /// First and last name; with both empty, the server's name. The profile download names
        /// the signed-in user so too.
        /// </summary>
        public static string FullName(string first_name, string last_name, string name)
        {
            // Only when both parts are empty is the name used; with one part, such as "Ann" and
            // "", the result is "Ann " with a trailing space.
            if (string.IsNullOrEmpty(first_name) && string.IsNullOrEmpty(last_name))
                return name;
            return first_name + " " + last_name;
        }

        private static DataTemplate CreateTextTemplate(string path)
        {
            return new DataTemplate(() =>
            {
                var label = new Label { FontSize = 14, TextColor = Color.FromHex("#444444"), Margin = new Thickness(0, 3, 0, 3) };
                // The binding path names a property on each item, read from the label's
                // BindingContext, which the layout sets to that item.
                label.SetBinding(Label.TextProperty, path);
                return label;
            });
        }
    }
}
