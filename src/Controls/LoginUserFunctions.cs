/*
 * Fetches one user's profile from the site's app API and spreads it over app-wide state: static
 * lists on Profile, preview collections on MyProfilePage, Settings values for the signed-in user's
 * name and pictures, and a local SQLite profile row. GetSessionProfileData is the only method. It
 * posts one form and checks api_status, then parses the followers, groups and liked pages arrays
 * in that order. Each array is parsed in its own try, so a bad item ends only that section. The
 * three static counters are shared by every call and cap how many items reach each preview
 * collection. Pictures are cached through the IPicture dependency service, and the row is kept
 * through LoginUserProfileFunctions, which is disposed once the row work ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZalviVex.Classes;
using ZalviVex.Dependencies;
using ZalviVex.Languish;
using ZalviVex.Pages;
using ZalviVex.SQLite;
using ZalviVex.SQLite.Tables;
using Xamarin.Forms;

namespace ZalviVex.Controls
{
    /// <summary>
    /// Has no instance state: the preview counters and the method are static, so every call reads
    /// and writes the same counters and the same target lists.
    /// </summary>
    public class LoginUserFunctions
    {
        /// <summary>
        /// Counts the groups added to MyProfilePage.Group_ListItems in the current pass. Adding
        /// stops once it reaches 6, and it goes back to 0 when the groups section ends, whether
        /// normally or through its catch.
        /// </summary>
        public static int itemGroup_Count = 0;

        /// <summary>
        /// Counts the liked pages added to MyProfilePage.Liked_Pages_ListItems in the current pass.
        /// It is capped at 6 and reset to 0 when the pages section ends.
        /// </summary>
        public static int itemPages_Count = 0;

        /// <summary>
        /// Counts the followers added to MyProfilePage.Follower_ListItems in the current pass. It
        /// is capped at 11 and reset to 0 when the followers section ends.
        /// </summary>
        public static int itemFollower_Count = 0;

        /// <summary>
        /// Downloads the signed-in user's profile, refills the static follower, group and
        /// liked-page lists and their page previews, and caches the cover and avatar. It then
        /// inserts or updates the local profile row. It returns the raw response text on success,
        /// or the error label when the API reports 400 or any exception occurs. Other api_status
        /// values return the raw text without filling anything. With viewedUser set it fills only
        /// the viewed user's lists (Profile.FollowerUserList, GroupUserList, Liked_PagesUserList)
        /// and returns the raw text, leaving the signed-in user's name, pictures and row alone.
        /// </summary>
        public static async Task<string> GetSessionProfileData(string userid, string session, bool viewedUser = false)
        {
            // Any exception no inner section catches lands in the outer catch and turns the result
            // into the error label. This covers a failed HTTP status, malformed JSON, a missing
            // user_data key, a non-array list value or a bad picture URL.
            try
            {
                // A client is created and disposed on each call, and the response text is read in
                // full before the using block ends.
                using (var client = new HttpClient())
                {

                    // The caller is identified by the stored Settings.User_id and
                    // Settings.Session, and the profile to load is named by the userid argument.
                    var formContent = new FormUrlEncodedContent(new[]
                        {
                            new KeyValuePair<string, string>("user_id", Settings.User_id),
                            new KeyValuePair<string, string>("user_profile_id", userid),
                            new KeyValuePair<string, string>("s", Settings.Session),
                        });

                    // The endpoint is Settings.Website followed by the fixed app_api.php path and
                    // the get_user_data query.
                    var response = await client.PostAsync(Settings.Website + "/app_api.php?application=phone&type=get_user_data", formContent);
                    // A non-2xx HTTP status throws here, so the method returns the error label
                    // instead of trying to parse an error body.
                    response.EnsureSuccessStatusCode();
                    var content = await response.Content.ReadAsStringAsync();

                    // Values read into object: nested JSON objects and arrays become JTokens and
                    // integers become boxed numbers. Each value is therefore read back through
                    // ToString rather than cast.
                    var json = JsonConvert.DeserializeObject<Dictionary<string, object>>(content);
                    // A missing api_status key throws KeyNotFoundException, which the outer catch
                    // handles. A JSON number 200 and a string "200" both give the text "200" here,
                    // so the comparisons below hold for either form.
                    string Api_Status = json["api_status"].ToString();


                    // Only status 200 fills lists and state. Any other status skips to the shared
                    // return below.
                    if (Api_Status == "200")
                    {

                        // user_data must be a JSON object. Indexing a missing property by key
                        // yields null, and the ToString call then throws, so each key read below
                        // must be present or the whole call returns the error label.
                        JObject jsonObj = JObject.FromObject(json["user_data"]);
                        // The signed-in name is first set from the raw name field.
                        // ProfilePageBase.FullName replaces it once the lists are done, so the raw
                        // value remains only if a later step throws first.
                        if (!viewedUser) Settings.UserFullName = jsonObj["name"].ToString();
                        // profileUserId is the id the server returns, not the userid argument. It
                        // keys both the picture cache and the stored profile row.
                        var profileUserId = jsonObj["user_id"].ToString();
                        var username = jsonObj["username"].ToString();
                        var email = jsonObj["email"].ToString();
                        var first_name = jsonObj["first_name"].ToString();
                        var last_name = jsonObj["last_name"].ToString();
                        var avatar = jsonObj["avatar"].ToString();
                        var cover = jsonObj["cover"].ToString();
                        var Address = jsonObj["address"].ToString();
                        var Working = jsonObj["working"].ToString();
                        var About = jsonObj["about"].ToString();
                        var School = jsonObj["school"].ToString();
                        var Gender = jsonObj["gender"].ToString();
                        var Birthday = jsonObj["birthday"].ToString();
                        var Website = jsonObj["website"].ToString();
                        var Facebook = jsonObj["facebook"].ToString();
                        var Google = jsonObj["google"].ToString();
                        var Twitter = jsonObj["twitter"].ToString();
                        var Linkedin = jsonObj["linkedin"].ToString();
                        var Youtube = jsonObj["youtube"].ToString();
                        var Vk = jsonObj["vk"].ToString();
                        var Instagram = jsonObj["instagram"].ToString();
                        var phone_number = jsonObj["phone_number"].ToString();
                        var profile_url = jsonObj["url"].ToString();
                        var name = jsonObj["name"].ToString();
                        // The counts are kept as text exactly as the API sends them and are
                        // compared as text against the stored row.
                        var following_number = jsonObj["following_number"].ToString();
                        var followers_number= jsonObj["followers_number"].ToString();

                        // The three targets are picked once, so the same parsing code fills either
                        // the signed-in user's lists or the viewed user's lists.
                        var followerList = viewedUser ? Profile.FollowerUserList : Profile.FollowerList;
                        var groupList = viewedUser ? Profile.GroupUserList : Profile.GroupList;
                        var pagesList = viewedUser ? Profile.Liked_PagesUserList : Profile.Liked_PagesList;


                        //Followers

                        JArray followersArray = JArray.Parse(jsonObj["followers"].ToString());

                        if (followersArray != null)
                        {
                            // Each section has its own try. If one follower is malformed, the
                            // followers already added stay in the list, the rest are skipped, and
                            // parsing moves on to groups.
                            try
                            {

                                // Both lists are emptied before the loop, so a refresh replaces
                                // them rather than appending. An empty followers array leaves them
                                // empty.
                                followerList.Clear();
                                // The preview collection belongs to the signed-in user's page, so
                                // it is cleared and filled only when viewedUser is false.
                                if (!viewedUser) MyProfilePage.Follower_ListItems.Clear();

                                foreach (var follower in followersArray)
                                {
                                 
                                    // A new Follower is built for each array entry. Every key is
                                    // read before anything is added, so a missing key in an entry
                                    // throws before that entry reaches either list.
                                    var f = new Profile.Follower();

                                    // Each lookup assumes the entry is a JSON object holding this
                                    // key. A missing key gives null, and ToString then throws into
                                    // the section catch.
                                    var F_user_id = follower["user_id"].ToString();
                                    var F_username = follower["username"].ToString();
                                    var F_email = follower["email"].ToString();
                                    var F_first_name = follower["first_name"].ToString();
                                    var F_last_name = follower["last_name"].ToString();
                                    var F_avatar = follower["avatar"].ToString();
                                    var F_cover = follower["cover"].ToString();
                                    var F_background_image = follower["background_image"].ToString();
                                    var F_background_image_status = follower["background_image_status"].ToString();
                                    var F_relationship_id = follower["relationship_id"].ToString();
                                    var F_address = follower["address"].ToString();
                                    var F_working = follower["working"].ToString();
                                    var F_working_link = follower["working_link"].ToString();
                                    var F_about = follower["about"].ToString();
                                    var F_school = follower["school"].ToString();
                                    var F_gender = follower["gender"].ToString();
                                    var F_birthday = follower["birthday"].ToString();
                                    var F_country_id = follower["country_id"].ToString();
                                    var F_website = follower["website"].ToString();
                                    var F_facebook = follower["facebook"].ToString();
                                    var F_google = follower["google"].ToString();
                                    var F_twitter = follower["twitter"].ToString();
                                    var F_linkedin = follower["linkedin"].ToString();
                                    var F_youtube = follower["youtube"].ToString();
                                    var F_vk = follower["vk"].ToString();
                                    var F_instagram = follower["instagram"].ToString();
                                    var F_language = follower["language"].ToString();
                                    var F_email_code = follower["email_code"].ToString();
                                    var F_src = follower["src"].ToString();
                                    var F_ip_address = follower["ip_address"].ToString();
                                    var F_follow_privacy = follower["follow_privacy"].ToString();
                                    var F_friend_privacy = follower["friend_privacy"].ToString();
                                    var F_post_privacy = follower["post_privacy"].ToString();
                                    var F_message_privacy = follower["message_privacy"].ToString();
                                    var F_confirm_followers = follower["confirm_followers"].ToString();
                                    var F_show_activities_privacy = follower["show_activities_privacy"].ToString();
                                    var F_birth_privacy = follower["birth_privacy"].ToString();
                                    var F_visit_privacy = follower["visit_privacy"].ToString();
                                    var F_verified = follower["verified"].ToString();
                                    var F_lastseen = follower["lastseen"].ToString();
                                    var F_showlastseen = follower["showlastseen"].ToString();
                                    var F_emailNotification = follower["emailNotification"].ToString();
                                    var F_e_liked = follower["e_liked"].ToString();
                                    var F_e_wondered = follower["e_wondered"].ToString();
                                    var F_e_shared = follower["e_shared"].ToString();
                                    var F_e_followed = follower["e_followed"].ToString();
                                    var F_e_commented = follower["e_commented"].ToString();
                                    var F_e_visited = follower["e_visited"].ToString();
                                    var F_e_liked_page = follower["e_liked_page"].ToString();
                                    var F_e_mentioned = follower["e_mentioned"].ToString();
                                    var F_e_joined_group = follower["e_joined_group"].ToString();
                                    var F_e_accepted = follower["e_accepted"].ToString();
                                    var F_e_profile_wall_post = follower["e_profile_wall_post"].ToString();
                                    var F_e_sentme_msg = follower["e_sentme_msg"].ToString();
                                    var F_e_last_notif = follower["e_last_notif"].ToString();
                                    var F_status = follower["status"].ToString();
                                    var F_active = follower["active"].ToString();
                                    var F_admin = follower["admin"].ToString();
                                    var F_type = follower["type"].ToString();
                                    var F_registered = follower["registered"].ToString();
                                    var F_start_up = follower["start_up"].ToString();
                                    var F_start_up_info = follower["start_up_info"].ToString();
                                    var F_startup_follow = follower["startup_follow"].ToString();
                                    var F_startup_image = follower["startup_image"].ToString();
                                    var F_last_email_sent = follower["last_email_sent"].ToString();
                                    var F_phone_number = follower["phone_number"].ToString();
                                    var F_sms_code = follower["sms_code"].ToString();
                                    var F_is_pro = follower["is_pro"].ToString();
                                    var F_pro_time = follower["pro_time"].ToString();
                                    var F_pro_type = follower["pro_type"].ToString();
                                    var F_joined = follower["joined"].ToString();
                                    var F_css_file = follower["css_file"].ToString();
                                    var F_timezone = follower["timezone"].ToString();
                                    var F_referrer = follower["referrer"].ToString();
                                    var F_balance = follower["balance"].ToString();
                                    var F_paypal_email = follower["paypal_email"].ToString();
                                    var F_notifications_sound = follower["notifications_sound"].ToString();
                                    var F_order_posts_by = follower["order_posts_by"].ToString();
                                    var F_social_login = follower["social_login"].ToString();
                                    var F_device_id = follower["device_id"].ToString();
                                    var F_web_device_id = follower["web_device_id"].ToString();
                                    var F_wallet = follower["wallet"].ToString();
                                    var F_lat = follower["lat"].ToString();
                                    var F_lng = follower["lng"].ToString();
                                    var F_last_location_update = follower["last_location_update"].ToString();
                                    var F_share_my_location = follower["share_my_location"].ToString();
                                    var F_avatar_org = follower["avatar_org"].ToString();
                                    var F_cover_org = follower["cover_org"].ToString();
                                    var F_cover_full = follower["cover_full"].ToString();
                                    var F_id = follower["id"].ToString();                                  
                                    var F_url = follower["url"].ToString();                                 
                                    var F_name = follower["name"].ToString();                                  
                                    var F_family_member = follower["family_member"].ToString();


                                    // A follower with neither a first nor a last name is shown by
                                    // username. Otherwise the name is first plus last with a single
                                    // space between.
                                    if (string.IsNullOrEmpty(F_first_name) && string.IsNullOrEmpty(F_last_name))
                                    {
                                        f.F_full_name = F_username;
                                    }
                                    else
                                    {
                                        // For example, first "Ana" and last "Lee" give "Ana Lee".
                                        // The values are used as received, before
                                        // StringNullRemover is applied to the stored first and
                                        // last names below.
                                        f.F_full_name = F_first_name + " " + F_last_name;
                                    }
                                    f.F_user_id = F_user_id;
                                    f.F_username = F_username;
                                    f.F_email = F_email;
                                    // First and last names pass through StringNullRemover, while
                                    // the full name above was built from the unprocessed values.
                                    f.F_first_name = Functions.StringNullRemover(F_first_name);
                                    f.F_last_name = Functions.StringNullRemover(F_last_name);
                                    f.F_avatar = F_avatar;
                                    f.F_cover = F_cover;
                                    f.F_background_image = F_background_image;
                                    f.F_background_image_status = F_background_image_status;
                                    f.F_relationship_id = F_relationship_id;
                                    f.F_address = F_address;
                                    f.F_working = F_working;
                                    f.F_working_link = F_working_link;
                                    // about goes through DecodeString first and StringNullRemover
                                    // second. Group about and page description and about use the
                                    // same order.
                                    f.F_about = Functions.StringNullRemover(Functions.DecodeString(F_about));
                                    f.F_school = Functions.StringNullRemover(F_school);
                                    f.F_gender = F_gender;
                                    f.F_birthday = F_birthday;
                                    f.F_country_id = F_country_id;
                                    // Only the free-text, contact and link fields pass through
                                    // StringNullRemover. Ids, flags, privacy settings and
                                    // timestamps are stored as received.
                                    f.F_website = Functions.StringNullRemover(F_website);
                                    f.F_facebook = Functions.StringNullRemover(F_facebook);
                                    f.F_google = Functions.StringNullRemover(F_google);
                                    f.F_twitter = Functions.StringNullRemover(F_twitter);
                                    f.F_linkedin = Functions.StringNullRemover(F_linkedin);
                                    f.F_youtube = Functions.StringNullRemover(F_youtube);
                                    f.F_vk = Functions.StringNullRemover(F_vk);
                                    f.F_instagram = Functions.StringNullRemover(F_instagram);
                                    f.F_language = F_language;
                                    f.F_email_code = F_email_code;
                                    f.F_src = F_src;
                                    f.F_ip_address = F_ip_address;
                                    f.F_follow_privacy = F_follow_privacy;
                                    f.F_friend_privacy = F_friend_privacy;
                                    f.F_post_privacy = F_post_privacy;
                                    f.F_message_privacy = F_message_privacy;
                                    f.F_confirm_followers = F_confirm_followers;
                                    f.F_show_activities_privacy = F_show_activities_privacy;
                                    f.F_birth_privacy = F_birth_privacy;
                                    f.F_visit_privacy = F_visit_privacy;
                                    f.F_verified = F_verified;
                                    f.F_lastseen = F_lastseen;
                                    f.F_showlastseen = F_showlastseen;
                                    f.F_emailNotification = F_emailNotification;
                                    f.F_e_liked = F_e_liked;
                                    f.F_e_wondered = F_e_wondered;
                                    f.F_e_shared = F_e_shared;
                                    f.F_e_followed = F_e_followed;
                                    f.F_e_commented = F_e_commented;
                                    f.F_e_visited = F_e_visited;
                                    f.F_e_liked_page = F_e_liked_page;
                                    f.F_e_mentioned = F_e_mentioned;
                                    f.F_e_joined_group = F_e_joined_group;
                                    f.F_e_accepted = F_e_accepted;
                                    f.F_e_profile_wall_post = F_e_profile_wall_post;
                                    f.F_e_sentme_msg = F_e_sentme_msg;
                                    f.F_e_last_notif = F_e_last_notif;
                                    f.F_status = F_status;
                                    f.F_active = F_active;
                                    f.F_admin = F_admin;
                                    f.F_type = F_type;
                                    f.F_registered = F_registered;
                                    f.F_start_up = F_start_up;
                                    f.F_start_up_info = F_start_up_info;
                                    f.F_startup_follow = F_startup_follow;
                                    f.F_startup_image = F_startup_image;
                                    f.F_last_email_sent = F_last_email_sent;
                                    f.F_phone_number = Functions.StringNullRemover(F_phone_number);
                                    f.F_sms_code = F_sms_code;
                                    f.F_is_pro = F_is_pro;
                                    f.F_pro_time = F_pro_time;
                                    f.F_pro_type = F_pro_type;
                                    f.F_joined = F_joined;
                                    f.F_css_file = F_css_file;
                                    f.F_timezone = F_timezone;
                                    f.F_referrer = F_referrer;
                                    f.F_balance = F_balance;
                                    f.F_paypal_email = F_paypal_email;
                                    f.F_notifications_sound = F_notifications_sound;
                                    f.F_order_posts_by = F_order_posts_by;
                                    f.F_social_login = F_social_login;
                                    f.F_device_id = F_device_id;
                                    f.F_web_device_id = F_web_device_id;
                                    f.F_wallet = F_wallet;
                                    f.F_lat = F_lat;
                                    f.F_lng = F_lng;
                                    f.F_last_location_update = F_last_location_update;
                                    f.F_share_my_location = F_share_my_location;
                                    f.F_avatar_org = F_avatar_org;
                                    f.F_cover_org = F_cover_org;
                                    f.F_cover_full = F_cover_full;
                                    f.F_id = F_id;
                                    f.F_url = F_url;
                                    f.F_name = F_name;
                                    f.F_family_member = F_family_member;


                                    // Every follower goes into the full list, and only the first
                                    // few also go to the preview.
                                    followerList.Add(f);

                                    // The counter starts each pass at 0, so counts 0 through 10
                                    // pass this test and at most 11 followers reach the preview.
                                    // With 15 followers, the first 11 are previewed and all 15
                                    // land in followerList. A viewed profile never touches the
                                    // counter.
                                    if (!viewedUser && itemFollower_Count < 11)
                                    {
                                        MyProfilePage.Follower_ListItems.Add(f);
                                        itemFollower_Count = itemFollower_Count + 1;
                                    }

                                }
                                // The counter is static and shared, so it is reset here, and in
                                // the catch when an item throws mid-loop. Otherwise the next
                                // refresh would start at the old count and show fewer, or no,
                                // preview items.
                                itemFollower_Count = 0;

                            }
                            catch (Exception e)
                            {
                                // The exception text is discarded, and the section simply ends
                                // with whatever was added before the failure.
                                e.ToString();
                                // The counter is reset here too because the reset after the loop
                                // is skipped when an item throws.
                                itemFollower_Count = 0;
                            }

                        }



                        // As with followers, a groups value that is not a JSON array makes Parse
                        // throw outside the section try. That ends the whole call with the error
                        // label, leaving the followers already filled in place.
                        JArray groupsArray = JArray.Parse(jsonObj["groups"].ToString());

                        if (groupsArray != null)
                        {
                            // Same pattern as followers: a bad group ends only this section and
                            // keeps the groups added so far.
                            try
                            {

                                // Cleared before the loop so a refresh replaces the groups. The
                                // preview is touched only for the signed-in user.
                                groupList.Clear();
                                if (!viewedUser) MyProfilePage.Group_ListItems.Clear();

                                foreach (var group in groupsArray)
                                {
                                   
                                    // One Group is built per entry, and all of its keys must be
                                    // present for it to be added.
                                    var ugroup = new Profile.Group();

                                    var G_id = group["id"].ToString();
                                    var G_user_id = group["user_id"].ToString();
                                    var G_group_name = group["group_name"].ToString();
                                    var G_group_title = group["group_title"].ToString();
                                    var G_avatar = group["avatar"].ToString();
                                    var G_cover = group["cover"].ToString();
                                    var G_about = group["about"].ToString();
                                    var G_category = group["category"].ToString();
                                    var G_privacy = group["privacy"].ToString();
                                    var G_join_privacy = group["join_privacy"].ToString();
                                    var G_active = group["active"].ToString();
                                    var G_registered = group["registered"].ToString();
                                    var G_group_id = group["group_id"].ToString();
                                    var G_url = group["url"].ToString();
                                    var G_name = group["name"].ToString();
                                    var G_category_id = group["category_id"].ToString();
                                    var G_type = group["type"].ToString();
                                    var G_username = group["username"].ToString();

                                    ugroup.G_id = G_id;
                                    ugroup.G_user_id = G_user_id;
                                    ugroup.G_group_name = G_group_name;
                                    ugroup.G_group_title = G_group_title;
                                    ugroup.G_avatar = G_avatar;
                                    ugroup.G_cover = G_cover;
                                    // The group's about text is decoded and then passed through
                                    // StringNullRemover. The other group fields are stored as
                                    // received.
                                    ugroup.G_about = Functions.StringNullRemover(Functions.DecodeString(G_about));
                                    ugroup.G_category = G_category;
                                    ugroup.G_privacy = G_privacy;
                                    ugroup.G_join_privacy = G_join_privacy;
                                    ugroup.G_active = G_active;
                                    ugroup.G_registered = G_registered;
                                    ugroup.G_group_id = G_group_id;
                                    ugroup.G_url = G_url;
                                    ugroup.G_name = G_name;
                                    ugroup.G_category_id = G_category_id;
                                    ugroup.G_type = G_type;
                                    ugroup.G_username = G_username;

                                    // Every group goes into the full list. Its final count later
                                    // becomes Groups_Total on the stored row.
                                    groupList.Add(ugroup);
                                    // Counts 0 through 5 pass, so at most 6 groups are previewed.
                                    // For example, 9 groups give 6 preview items and 9 entries in
                                    // groupList.
                                    if (!viewedUser && itemGroup_Count < 6)
                                    {
                                        MyProfilePage.Group_ListItems.Add(ugroup);
                                        itemGroup_Count = itemGroup_Count + 1;
                                    }

                                }
                                // The counter goes back to 0 so the next refresh starts a full
                                // preview.
                                itemGroup_Count = 0;
                            }
                            catch (Exception e)
                            {
                                // The section ends silently and keeps the groups added before the
                                // failure.
                                e.ToString();
                                // Reset here because the reset after the loop is skipped when an
                                // item throws.
                                itemGroup_Count = 0;
                            }

                        }

                        //Liked Pages
                        JArray likedPagesArray = JArray.Parse(jsonObj["liked_pages"].ToString());

                        if (likedPagesArray != null)
                        {
                            try
                            {

                                // Cleared before the loop, like the other two sections. The
                                // preview is cleared only for the signed-in user.
                                pagesList.Clear();
                                if (!viewedUser) MyProfilePage.Liked_Pages_ListItems.Clear();

                                foreach (var page in likedPagesArray)
                                {
                                 
                                    // One Liked_Pages entry is built per array item. The key names
                                    // are read exactly as the API spells them.
                                    var upage = new Profile.Liked_Pages();

                                    var P_page_id = page["page_id"].ToString();
                                    var P_user_id = page["user_id"].ToString();
                                    var P_page_name = page["page_name"].ToString();
                                    var P_page_title = page["page_title"].ToString();
                                    var P_page_description = page["page_description"].ToString();
                                    var P_avatar = page["avatar"].ToString();
                                    var P_cover = page["cover"].ToString();
                                    var P_page_category = page["page_category"].ToString();
                                    var P_website = page["website"].ToString();
                                    var P_facebook = page["facebook"].ToString();
                                    var P_google = page["google"].ToString();
                                    var P_vk = page["vk"].ToString();
                                    var P_twitter = page["twitter"].ToString();
                                    var P_linkedin = page["linkedin"].ToString();
                                    var P_company = page["company"].ToString();
                                    var P_phone = page["phone"].ToString();
                                    var P_address = page["address"].ToString();
                                    var P_call_action_type = page["call_action_type"].ToString();
                                    var P_call_action_type_url = page["call_action_type_url"].ToString();
                                    var P_background_image = page["background_image"].ToString();
                                    var P_background_image_status = page["background_image_status"].ToString();
                                    var P_instgram = page["instgram"].ToString();
                                    var P_youtube = page["youtube"].ToString();
                                    var P_verified = page["verified"].ToString();
                                    var P_active = page["active"].ToString();
                                    var P_registered = page["registered"].ToString();
                                    var P_boosted = page["boosted"].ToString();
                                    var P_about = page["about"].ToString();
                                    var P_id = page["id"].ToString();
                                    var P_type = page["type"].ToString();
                                    var P_url = page["url"].ToString();
                                    var P_name = page["name"].ToString();
                                    var P_rating = page["rating"].ToString();
                                    var P_category = page["category"].ToString();
                                    var P_is_page_onwer = page["is_page_onwer"].ToString();
                                    var P_username = page["username"].ToString();
                                    
                                    upage.P_page_id = P_page_id;
                                    upage.P_user_id = P_user_id;
                                    upage.P_page_name = P_page_name;
                                    upage.P_page_title = P_page_title;
                                    // The description and about texts are the only page fields
                                    // decoded and passed through StringNullRemover.
                                    upage.P_page_description = Functions.StringNullRemover(Functions.DecodeString(P_page_description));
                                    upage.P_avatar = P_avatar;
                                    upage.P_cover = P_cover;
                                    upage.P_page_category = P_page_category;
                                    upage.P_website = P_website;
                                    upage.P_facebook = P_facebook;
                                    upage.P_google = P_google;
                                    upage.P_vk = P_vk;
                                    upage.P_twitter = P_twitter;
                                    upage.P_linkedin = P_linkedin;
                                    upage.P_company = P_company;
                                    upage.P_phone = P_phone;
                                    upage.P_address = P_address;
                                    upage.P_call_action_type = P_call_action_type;
                                    upage.P_call_action_type_url = P_call_action_type_url;
                                    upage.P_background_image = P_background_image;
                                    upage.P_background_image_status = P_background_image_status;
                                    upage.P_instgram = P_instgram;
                                    upage.P_youtube = P_youtube;
                                    upage.P_verified = P_verified;
                                    upage.P_active = P_active;
                                    upage.P_registered = P_registered;
                                    upage.P_boosted = P_boosted;
                                    upage.P_about = Functions.StringNullRemover(Functions.DecodeString(P_about));
                                    upage.P_id = P_id;
                                    upage.P_type = P_type;
                                    upage.P_url = P_url;
                                    upage.P_name = P_name;
                                    upage.P_rating = P_rating;
                                    upage.P_category = P_category;
                                    upage.P_is_page_onwer = P_is_page_onwer;
                                    upage.P_username = P_username;



                                    // Every page goes into the full list, and only the first few
                                    // also go to the preview.
                                    pagesList.Add(upage);
                                    // At most 6 liked pages reach the preview, the same cap as
                                    // groups: counts 0 through 5 pass.
                                    if (!viewedUser && itemPages_Count < 6)
                                    {
                                        MyProfilePage.Liked_Pages_ListItems.Add(upage);
                                        itemPages_Count = itemPages_Count + 1;
                                    }

                                }

                                // The counter goes back to 0 for the next refresh.
                                itemPages_Count = 0;
                            }
                            catch (Exception e)
                            {
                                // The section ends silently and keeps the pages added so far.
                                e.ToString();
                                // Reset here because the reset after the loop is skipped when an
                                // item throws.
                                itemPages_Count = 0;
                            }

                        }

                        // Returning here keeps a viewed profile's pictures and details from
                        // overwriting the signed-in user's Settings values and stored row.
                        if (viewedUser)
                            return content;

                        // FullName receives the first, last and display names, and its result
                        // replaces the name set from the raw field at the start.
                        Settings.UserFullName = ProfilePageBase.FullName(first_name, last_name, name);

                        // The picture service signals a cache miss by returning the exact text
                        // "File Dont Exists". This comparison must match that text character for
                        // character, or every call will be treated as a hit and shown from
                        // disk.
                        if (DependencyService.Get<IPicture>().GetPictureFromDisk(cover, profileUserId) == "File Dont Exists")
                        {
                            // On a cache miss the cover is shown straight from its URL while a
                            // copy is saved, so the next call finds it on disk. new Uri throws for
                            // a value that is not an absolute URI, which sends the whole call to
                            // the error label before the row is stored.
                            Settings.Coverimage = new UriImageSource() { Uri = new Uri(cover) };
                            DependencyService.Get<IPicture>().SavePictureToDisk(cover, profileUserId);
                        }
                        else
                        {
                            // On a hit the stored file's path is shown; the string converts to an
                            // ImageSource.
                            Settings.Coverimage = DependencyService.Get<IPicture>().GetPictureFromDisk(cover, profileUserId);
                        }


                        // The avatar follows the same miss-or-hit rule as the cover, keyed by the
                        // avatar URL and the server's user id.
                        if (DependencyService.Get<IPicture>().GetPictureFromDisk(avatar, profileUserId) == "File Dont Exists")
                        {
                            //Download from url
                            Settings.Avatarimage = new UriImageSource() { Uri = new Uri(avatar) };

                            // The save runs after the URL source is set, so the picture shows even
                            // before the copy is on disk.
                            DependencyService.Get<IPicture>().SavePictureToDisk(avatar, profileUserId);
                        }
                        else
                        {
                            // A hit calls GetPictureFromDisk a second time to fetch the stored
                            // path for display.
                            Settings.Avatarimage = DependencyService.Get<IPicture>().GetPictureFromDisk(avatar, profileUserId);
                        }



                        // The profile store is opened only for the signed-in user. It is disposed
                        // in the finally whether the lookup, update or insert succeeds or throws.
                        var profileFunctions = new LoginUserProfileFunctions();
                        try
                        {
                            // The row is looked up by the server-returned id. A null result means
                            // nothing is stored yet and leads to an insert.
                            var storedProfile = profileFunctions.GetProfileCredentialsById(profileUserId);

                            if (storedProfile != null)
                            {
                                // The row is rewritten only when the id matches and at least one
                                // compared field differs from the fresh API value. address, gender
                                // and email are not in this test, so a change to only those leaves
                                // the row as it is.
                                if (storedProfile.UserID == profileUserId && (storedProfile.cover != cover || storedProfile.avatar != avatar || storedProfile.birthday != Birthday || storedProfile.working != Working || storedProfile.name != name || storedProfile.username != username || storedProfile.first_name != first_name || storedProfile.last_name != last_name || storedProfile.about != About || storedProfile.website != Website || storedProfile.school != School || storedProfile.facebook != Facebook || storedProfile.google != Google || storedProfile.phone_number != phone_number || storedProfile.youtube != Youtube || storedProfile.vk != Vk || storedProfile.instagram != Instagram || storedProfile.twitter != Twitter || storedProfile.linkedin != Linkedin || storedProfile.following_number != following_number || storedProfile.followers_number != followers_number))
                                {
                                    // When the avatar URL has changed, the file cached under the
                                    // old URL is deleted. The new picture was already saved under
                                    // its own URL above, so only the old copy is removed.
                                    if (storedProfile.avatar != avatar)
                                    {
                                        DependencyService.Get<IPicture>().DeletePictureFromDisk(storedProfile.avatar, profileUserId);
                                    }
                                    // The cover works the same way: only the file kept under the
                                    // previous cover URL is deleted.
                                    if (storedProfile.cover != cover)
                                    {
                                        DependencyService.Get<IPicture>().DeletePictureFromDisk(storedProfile.cover, profileUserId);
                                    }

                                    // Values are cleaned as they are written. address and about
                                    // are HTML-decoded, then run through DecodeString and
                                    // StringNullRemover, and the text and link fields go through
                                    // StringNullRemover.
                                    storedProfile.UserID = profileUserId;
                                    storedProfile.name = name;
                                    storedProfile.avatar = avatar;
                                    storedProfile.cover = cover;
                                    storedProfile.birthday = Birthday;
                                    storedProfile.address = Functions.StringNullRemover(Functions.DecodeString(WebUtility.HtmlDecode(Address)));
                                    storedProfile.gender = Gender;
                                    storedProfile.email = email;
                                    storedProfile.username = username;
                                    storedProfile.first_name = Functions.StringNullRemover(first_name);
                                    storedProfile.last_name = Functions.StringNullRemover(last_name);
                                    storedProfile.about = Functions.StringNullRemover(Functions.DecodeString(WebUtility.HtmlDecode(About)));
                                    storedProfile.phone_number = Functions.StringNullRemover(phone_number);
                                    storedProfile.website = Functions.StringNullRemover(Website);
                                    storedProfile.school = Functions.StringNullRemover(School);
                                    storedProfile.working = Functions.StringNullRemover(Working);
                                    storedProfile.facebook = Functions.StringNullRemover(Facebook);
                                    storedProfile.google = Functions.StringNullRemover(Google);
                                    storedProfile.youtube = Functions.StringNullRemover(Youtube);
                                    storedProfile.vk = Functions.StringNullRemover(Vk);
                                    storedProfile.instagram = Functions.StringNullRemover(Instagram);
                                    storedProfile.twitter = Functions.StringNullRemover(Twitter);
                                    storedProfile.linkedin = Functions.StringNullRemover(Linkedin);
                                    storedProfile.following_number = following_number;
                                    storedProfile.followers_number = followers_number;

                                    // Groups_Total is the size of the group list just refilled, so
                                    // 4 groups give "4". If the groups section stopped early, it
                                    // is the number added before the failure.
                                    storedProfile.Groups_Total = Profile.GroupList.Count.ToString();


                                    // Writes the edited row back through the same store used for
                                    // the lookup.
                                    profileFunctions.UpdateProfileCredentials(storedProfile);
                                }

                            }
                            else
                            {
                                // With no stored row, a new one is inserted holding the values as
                                // received, without the decoding and StringNullRemover steps the
                                // update branch applies.
                                profileFunctions.InsertProfileCredentials(new LoginUserProfileTableDB
                                {
                                    UserID = profileUserId,
                                    name = name,
                                    avatar = avatar,
                                    cover = cover,
                                    birthday = Birthday,
                                    address = Address,
                                    gender = Gender,
                                    email = email,
                                    username = username,
                                    first_name = first_name,
                                    last_name = last_name,
                                    about = About,
                                    website = Website,
                                    phone_number = phone_number,
                                    school = School,
                                    working = Working,
                                    facebook = Facebook,
                                    google = Google,
                                    youtube = Youtube,
                                    vk = Vk,
                                    instagram = Instagram,
                                    twitter = Twitter,
                                    linkedin = Linkedin,
                                    following_number = following_number,
                                    followers_number = followers_number,
                                    Groups_Total = Profile.GroupList.Count.ToString(),

                                });
                            }

                        }
                        finally
                        {
                            // Runs even when the store throws. The exception then continues to the
                            // outer catch and the call returns the error label.
                            if (profileFunctions != null)
                                profileFunctions.Dispose();
                        }



                    }
                    else if (Api_Status == "400")
                    {
                        // Status 400 swaps the raw response for the localized error label.
                        content=AppResources.Label_Error;
                    }
                    // Status 200 and every status other than 400 return the raw response text
                    // unchanged.
                    return content;
                }

            }
            catch (Exception e)
            {
                // The exception is neither logged nor rethrown, so callers see only the error
                // label and must compare the result against it to detect a failure.
                e.ToString();
                return AppResources.Label_Error;
            }

        }

    }


}
