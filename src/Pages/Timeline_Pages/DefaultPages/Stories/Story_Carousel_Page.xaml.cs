/*
 * Builds a swipeable carousel with one Story_Page per image of the given story. Each page gets its
 * own new Story that copies the shared text and user fields and sets Thumbnail to that one image.
 * The navigation bar is shown on iOS only. Any exception during setup is caught and ignored, which
 * leaves the pages added before it.
 */
using System;
using ZalviVex.Classes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Timeline_Pages.DefaultPages.Stories
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Story_Carousel_Page : CarouselPage
    {
	    public Story_Carousel_Page(Story DataStory)
        {
	        try
	        {
		        InitializeComponent();

		        if (Device.OS == TargetPlatform.iOS)
		        {
					NavigationPage.SetHasNavigationBar(this, true);
				}
		        else
		        {
					NavigationPage.SetHasNavigationBar(this, false);
				}
				// An empty ListofImages gives a carousel with no pages, while three images give
				// three pages in list order.
				for (int i = 0; i < DataStory.ListofImages.Count; i++)
		        {
			        Story Newinsance = new Story();
			        Newinsance.Title = DataStory.Title;
			        Newinsance.Description = DataStory.Description;
			        Newinsance.User_Name = DataStory.User_Name;
			        Newinsance.User_avatar = DataStory.User_avatar;
			        Newinsance.User_id = DataStory.User_id;
			        Newinsance.Author = DataStory.Author;
			        Newinsance.ID = DataStory.ID;
			        Newinsance.Is_Owner = DataStory.Is_Owner;

			        Newinsance.Thumbnail = DataStory.ListofImages[i];

			        var pageToAdd = new Story_Page(Newinsance);

			        // The page's BindingContext is the same Story instance that was passed to its
			        // constructor.
			        pageToAdd.BindingContext = Newinsance;
			        this.Children.Add(pageToAdd);
		        }
	        }
	        catch (Exception e)
	        {
		        e.ToString();
	        }
        }
    }
}
