/*
 * Second walkthrough step that shows three animated labels and, when first built, downloads the
 * user's own pages and groups from the site API. It merges them into the shared
 * CommunitiesPage.CommunitiesListItems collection and writes each one to the local communities
 * table. The static WalkthroughVariantPage.LoadPage2 flag makes only the first instance start the
 * download, and the constructor does not wait for it. Avatars come from a disk cache when present,
 * otherwise from their URL, which is then saved to disk. Both advance buttons ask the hosting
 * WalkthroughVariantPage for the next step and fall back to a modal friends page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalviVex.Classes;
using ZalviVex.Dependencies;
using ZalviVex.Languish;
using ZalviVex.Pages.Timeline_Pages.DefaultPages;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZalviVex.Pages.Register_pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WalkThrough_Page2 : ContentPage
    {
        /// <summary>
        /// Builds the page, hides the navigation bar and, the first time any instance is created,
        /// starts the community download in the background.
        /// </summary>
        public WalkThrough_Page2()
        {
            try
            {
                InitializeComponent();

                NavigationPage.SetHasNavigationBar(this, false);

                // The flag is static and is set as soon as the download starts, not when it
                // finishes. Later instances skip the download even if the first one returned an
                // error.
                if (!WalkthroughVariantPage.LoadPage2)
                {
                    // The task is not awaited, so the constructor returns before the request
                    // completes and the returned string is discarded. ConfigureAwait(false) here
                    // has no effect on the constructor. GetCommunities catches its own exceptions,
                    // so nothing surfaces here.
                    GetCommunities().ConfigureAwait(false);
                    WalkthroughVariantPage.LoadPage2 = true;
                   
                }
            }
            catch (Exception ex)
            {
                // Exceptions from InitializeComponent or the flag check are swallowed, and
                // ToString's result is dropped.
                ex.ToString();
            }
        }

        /// <summary>
        /// Result cases: the raw JSON when the status is 200 and at least one page or group exists,
        /// "emety" when both arrays are empty, Label_Error on status 400 or any exception, and the
        /// raw body for any other status.
        /// </summary>
        public static async Task<string> GetCommunities()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // The same Settings.User_id is sent as both user_id and user_profile_id, with
                    // the session token in "s".
                    var formContent = new FormUrlEncodedContent(new[]
                   {
                    new KeyValuePair<string, string>("user_id",Settings.User_id),
                    new KeyValuePair<string, string>("user_profile_id", Settings.User_id),
                    new KeyValuePair<string, string>("s", Settings.Session)

                });
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=get_my_community", formContent);
                    // A non-success HTTP status throws here, and the outer catch turns it into
                    // Label_Error.
                    response.EnsureSuccessStatusCode();
                    var result = await response.Content.ReadAsStringAsync();
                    // ToString on the value lets both a numeric 200 and a string "200" match. If
                    // the key is missing, the indexer throws and the method returns Label_Error.
                    var api_status = JsonConvert.DeserializeObject<Dictionary<string, object>>(result)["api_status"].ToString();
                    if (api_status == "200")
                    {
                        CommunitiesFunction db = new CommunitiesFunction();

                        // SelectToken returns null when "mypage" is absent, so ToString throws and
                        // the whole sync ends with Label_Error before any groups are read.
                        JArray pagesArray = JArray.Parse(JObject.Parse(result).SelectToken("mypage").ToString());

                        foreach (var item in pagesArray)
                        {
                            // Each key is read with an indexer followed by ToString. If an item
                            // lacks any of these keys, the indexer yields null and the call
                            // throws. That ends the method with Label_Error, leaving earlier items
                            // merged and later ones untouched.
                            var P_page_id = item["page_id"].ToString();
                            var user_id = item["user_id"].ToString();
                            var Pname = item["page_name"].ToString();
                            var Ptitle = item["page_title"].ToString();
                            var Pdescription = item["page_description"].ToString();
                            var avatar = item["avatar"].ToString();
                            var cover = item["cover"].ToString();
                            var category = item["page_category"].ToString();
                            var website = item["website"].ToString();
                            var facebook = item["facebook"].ToString();
                            var google = item["google"].ToString();
                            var vk = item["vk"].ToString();
                            var twitter = item["twitter"].ToString();
                            var linkedin = item["linkedin"].ToString();
                            var company = item["company"].ToString();
                            var phone = item["phone"].ToString();
                            var address = item["address"].ToString();
                            var call_action_type = item["call_action_type"].ToString();
                            var call_action_type_url = item["call_action_type_url"].ToString();
                            var background_image = item["background_image"].ToString();
                            var background_image_status = item["background_image_status"].ToString();
                            var instgram = item["instgram"].ToString();
                            var youtube = item["youtube"].ToString();
                            var verified = item["verified"].ToString();
                            var active = item["active"].ToString();
                            var registered = item["registered"].ToString();
                            var boosted = item["boosted"].ToString();
                            var about = item["about"].ToString();
                            var id = item["id"].ToString();
                            var type = item["type"].ToString();
                            var url = item["url"].ToString();
                            var name = item["name"].ToString();
                            var rating = item["rating"].ToString();
                            var PageCategoryTypeName = item["category"].ToString();
                            var is_page_onwer = item["is_page_onwer"].ToString();
                            var username = item["username"].ToString();

                            // The code treats the returned string "File Dont Exists" as meaning no
                            // cached file. In that case the FromFile source built on the next line
                            // is replaced by a URL source.
                            var pictureFromDisk = DependencyService.Get<IPicture>().GetPictureFromDisk(avatar, P_page_id);
                            var ImageSource = Xamarin.Forms.ImageSource.FromFile(pictureFromDisk);

                            if (pictureFromDisk == "File Dont Exists")
                            {
                                // new Uri throws for an empty or relative avatar value, which
                                // aborts the remaining items through the outer catch.
                                ImageSource = new UriImageSource()
                                {
                                    Uri = new Uri(avatar)
                                };
                                DependencyService.Get<IPicture>().SavePictureToDisk(avatar, P_page_id);
                            }
                            // A match needs both CommunityID and type, so a page and a group with the
                            // same id stay two entries. When nothing matches, check is null and
                            // Contains(null) is false, which sends the item to the add branch.
                            var check = CommunitiesPage.CommunitiesListItems.FirstOrDefault(community => community.CommunityID == P_page_id && community.CommunityType == "Pages");
                            if (CommunitiesPage.CommunitiesListItems.Contains(check))
                            {
                                // For an entry that is already listed, only the name and picture
                                // are touched. Its type label, type id and position in the
                                // collection stay as they were.
                                if (check.CommunityName != Pname)
                                    check.CommunityName = Pname;
                                if (check.ImageUrlString != avatar)
                                    check.CommunityPicture = new UriImageSource { Uri = new Uri(avatar) };
                            }
                            else
                            {
                                CommunitiesPage.CommunitiesListItems.Add(new Communities
                                {
                                    CommunityID = P_page_id,
                                    CommunityName = Pname,
                                    CommunityType = "Pages",
                                    CommunityPicture = ImageSource,
                                    CommunityTypeLabel = PageCategoryTypeName,
                                    CommunityTypeID = category,
                                    ImageUrlString = avatar,

                                });
                            }
                            // Every page is written to the table whether it was newly added to the
                            // list or matched an existing entry.
                            db.InsertCommunities(new CommunitiesDB
                            {
                                CommunityID = P_page_id,
                                CommunityName = Pname,
                                CommunityPicture = avatar,
                                CommunityType = "Pages",
                                CommunityTypeLabel = PageCategoryTypeName,
                                CommunityTypeID = category,
                                CommunityUrl = url,
                            });
                        }


                        // The empty check runs after the pages loop. For 0 pages and 3 groups the
                        // method goes on to the groups; only 0 of each returns "emety".
                        var groupsArray = JArray.Parse(JObject.Parse(result).SelectToken("mygroups").ToString());
                        if (groupsArray.Count <= 0 && pagesArray.Count <= 0)
                            return "emety";
                        // Groups follow the same merge as pages, with these differences: the id
                        // comes from "id", the type is "Groups", the label comes from "category"
                        // and the type id from "category_id". For pages the label comes from
                        // "category" and the type id from "page_category".
                        foreach (var item in groupsArray)
                        {
                            var g_id = item["id"].ToString();
                            var user_id = item["user_id"].ToString();
                            var group_name = item["group_name"].ToString();
                            var group_title = item["group_title"].ToString();
                            var avatar = item["avatar"].ToString();
                            var cover = item["cover"].ToString();
                            var about = item["about"].ToString();
                            var group_category = item["category"].ToString();
                            var privacy = item["privacy"].ToString();
                            var join_privacy = item["join_privacy"].ToString();
                            var active = item["active"].ToString();
                            var registered = item["registered"].ToString();
                            var group_id = item["group_id"].ToString();
                            var url = item["url"].ToString();
                            var name = item["name"].ToString();
                            var category_id = item["category_id"].ToString();
                            var type = item["type"].ToString();
                            var username = item["username"].ToString();

                            // The cache is keyed by the group id, so a page and a group sharing an
                            // id pass the same second argument.
                            var pictureFromDisk = DependencyService.Get<IPicture>().GetPictureFromDisk(avatar, g_id);
                            var ImageSource = Xamarin.Forms.ImageSource.FromFile(pictureFromDisk);

                            if (pictureFromDisk == "File Dont Exists")
                            {
                                ImageSource = new UriImageSource()
                                {
                                    Uri = new Uri(avatar)
                                };
                                DependencyService.Get<IPicture>().SavePictureToDisk(avatar, g_id);
                            }
                            // Matching uses both id and the "Groups" type, so a page with the same
                            // id is never updated by this loop.
                            var check = CommunitiesPage.CommunitiesListItems.FirstOrDefault(community => community.CommunityID == g_id && community.CommunityType == "Groups");
                            if (CommunitiesPage.CommunitiesListItems.Contains(check))
                            {
                                if (check.CommunityName != group_name)
                                    check.CommunityName = group_name;
                                if (check.ImageUrlString != avatar)
                                    check.CommunityPicture = new UriImageSource { Uri = new Uri(avatar) };
                            }
                            else
                            {
                                CommunitiesPage.CommunitiesListItems.Add(new Communities
                                {
                                    CommunityID = g_id,
                                    CommunityName = group_name,
                                    CommunityType = "Groups",
                                    CommunityPicture = ImageSource,
                                    CommunityTypeLabel = group_category,
                                    CommunityTypeID = category_id,
                                    ImageUrlString = avatar,
                                });
                            }
                            db.InsertCommunities(new CommunitiesDB
                            {
                                CommunityID = g_id,
                                CommunityName = group_name,
                                CommunityPicture = avatar,
                                CommunityType = "Groups",
                                CommunityTypeLabel = group_category,
                                CommunityTypeID = category_id,
                                CommunityUrl = url,
                            });
                        }

                        // On success the caller receives the unmodified response JSON.
                        return result;
                    }
                    else if (api_status == "400")
                    {
                        // Only status 400 is mapped to the localized error text; any other status
                        // falls through and returns the raw body.
                        result = AppResources.Label_Error;
                    }

                    return result;

                }
            }
            catch (Exception ex)
            {
                ex.ToString();
                // Any failure, including a missing key, a bad URL or a network error, collapses
                // into the same localized error string.
                return AppResources.Label_Error;
            }

        }

        private void NextButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // The cast throws when the page is not hosted inside a WalkthroughVariantPage. In
                // that case the catch falls back to opening the friends page modally.
                var walkThroughPage = (WalkthroughVariantPage)Parent;
                walkThroughPage.GoToStep();
            }
            catch (Exception)
            {
                // The modal push is not awaited, so the handler returns while the page is still
                // being pushed.
                Navigation.PushModalAsync(new InviteFriendsPage());
            }

        }

        private void DounloudClicked(object sender, EventArgs e)
        {
            try
            {
                // Opens the messaging app identified by Settings.Messenger_Package_Name. Any
                // failure, for example a missing service, is swallowed.
                DependencyService.Get<IMethods>().OpenMessengerApp(Settings.Messenger_Package_Name);
            }
            catch (Exception exception)
            {
                exception.ToString();
            }
        }

        /// <summary>
        /// Starts all three label animations at once and finishes when all of them have completed
        /// their first phase. The durations 500, 600 and 700 ms stagger the labels, so each one
        /// ends later than the one before.
        /// </summary>
        public async Task AnimateIn()
        {
            try
            {
                // Example: HeaderLabel with 600 scales up and fades in over 300 ms, then scales
                // back to 1 over a further 600 ms that this call does not wait for.
                await Task.WhenAll(AnimateItem(IconLabel, 500), AnimateItem(HeaderLabel, 600), AnimateItem(DescriptionLabel, 700));
            }
            catch (Exception e1)
            {
                e1.ToString();
            }
        }

        private async Task AnimateItem(View uiElement, uint duration)
        {
            try
            {
                // A null element is skipped, so the other labels still animate.
                if (uiElement == null)
                    return;
                // Each element scales up to 1.5 and fades in at once. Both take half the
                // duration, so for 600 ms they take 300 ms. When the fade ends, the scale back to 1
                // is posted to the main thread, because the continuation may run on a worker
                // thread. That scale-down is not awaited, so this method can finish while it is
                // still running.
                await Task.WhenAll(uiElement.ScaleTo(1.5, duration / 2, Easing.CubicIn), uiElement.FadeTo(1, duration / 2, Easing.CubicInOut).ContinueWith(task => Device.BeginInvokeOnMainThread(() =>
                    uiElement.ScaleTo(1, duration, Easing.CubicOut))));
            }
            catch (Exception e1)
            {
                e1.ToString();
            }
        }

        private void ResetAnimation()
        {
        }

        private void WalkThrough_Page2_OnDisappearing(object sender, EventArgs e)
        {
        }

        private void OnPrimaryActionButtonClicked(object sender, EventArgs e)
        {
            try
            {
                // If Parent is not a WalkthroughVariantPage, the cast throws and the catch opens
                // the friends page modally instead.
                var walkThroughPage = (WalkthroughVariantPage)Parent;
                walkThroughPage.GoToStep();
            }
            catch (Exception)
            {
                // Same fallback as NextButtonClicked, and the push is likewise not awaited.
                Navigation.PushModalAsync(new InviteFriendsPage());
            }
        }

        private void WalkThrough_Page2_OnAppearing(object sender, EventArgs e)
        {
            try
            {
                // AnimateIn is not awaited, and it catches its own exceptions, so this try only
                // covers starting it. It runs on every appearance, not only the first.
                AnimateIn();
            }
            catch (Exception e1)
            {
                e1.ToString();
            }
        }
    }
}
