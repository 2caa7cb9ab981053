/*
 * Keeps profile-shaped data in four nested classes, whose data members are all string properties,
 * and in six static ObservableCollection fields that the whole process shares. Each setter
 * compares the incoming text with the stored text and returns early when they match. Otherwise it
 * stores the new text and only then raises PropertyChanged with the property's name, so a listener
 * that reads the property inside its handler sees the new value. Subscribers are added and removed
 * through a lock-free compare-and-swap loop on a private delegate field. Nothing here parses,
 * validates or loads values: callers fill the objects and collections, and listeners react through
 * PropertyChanged and CollectionChanged.
 */
using System;

namespace ZalviVex.Classes
{
    /// <summary>
    /// Profile has no instance state or methods of its own. It acts as an outer scope for the
    /// static collections and the four nested classes, so other code names them as
    /// Profile.Follower, Profile.Group and so on.
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Static, and created by its initializer, so one FollowerList instance starts empty and is
        /// shared by every reader in the application domain. ObservableCollection raises
        /// CollectionChanged on Add, Remove, Clear and replacement, and bound lists refresh from
        /// that. It adds no locking, so changes made from several threads at once are not
        /// coordinated here. The field is not readonly: assigning a new collection replaces the
        /// reference, and listeners attached to the old instance stop hearing changes.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Follower> FollowerList = new System.Collections.ObjectModel.ObservableCollection<Follower>();
        /// <summary>
        /// GroupList follows the same sharing rules as FollowerList but holds Group items. The
        /// collection reports only additions, removals and replacements; an edit to a Group already
        /// inside it reaches listeners only through that item's own PropertyChanged event.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Group> GroupList = new System.Collections.ObjectModel.ObservableCollection<Group>();
        /// <summary>
        /// Liked_PagesList is a separate static collection of Liked_Pages. Nothing in this file
        /// checks for duplicates, so adding the same object twice gives two entries and two
        /// CollectionChanged notifications.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Liked_Pages> Liked_PagesList = new System.Collections.ObjectModel.ObservableCollection<Liked_Pages>();

        /// <summary>
        /// FollowerUserList has the same element type as FollowerList but is a distinct instance,
        /// so adding, removing or clearing in one leaves the other untouched. The same Follower
        /// object can sit in both, and a change to its properties then shows through either list.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Follower> FollowerUserList = new System.Collections.ObjectModel.ObservableCollection<Follower>();
        /// <summary>
        /// GroupUserList is independent of GroupList in the same way. Calling Clear on it raises a
        /// single Reset notification rather than one removal per item, so listeners must handle
        /// Reset to notice an emptied list.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Group> GroupUserList = new System.Collections.ObjectModel.ObservableCollection<Group>();
        /// <summary>
        /// Liked_PagesUserList mirrors Liked_PagesList as a separate shared instance. Because both
        /// fields are static, their items stay reachable, and so stay in memory, until code removes
        /// them or replaces the field.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<Liked_Pages> Liked_PagesUserList = new System.Collections.ObjectModel.ObservableCollection<Liked_Pages>();

        /// <summary>
        /// User_Data holds one set of string values and reports changes to them through
        /// INotifyPropertyChanged. None of the static collections in Profile is typed to hold it,
        /// so instances live wherever the code that creates them keeps them.
        /// </summary>
        public class User_Data : System.ComponentModel.INotifyPropertyChanged
        {

            #region Variables Basic

            /// <summary>
            /// All backing fields are strings and start as null. There is no constructor, so a new
            /// instance returns null from every getter until a setter runs. Fields that may carry
            /// digits are still plain text, so nothing here rejects non-numeric text in any of
            /// them.
            /// </summary>
            private string _UD_user_id, _UD_username, _UD_email, _UD_first_name, _UD_last_name, _UD_avatar, _UD_cover, _UD_relationship_id, _UD_address, _UD_working, _UD_working_link, _UD_about, _UD_school, _UD_gender, _UD_birthday, _UD_website, _UD_facebook, _UD_google, _UD_twitter, _UD_linkedin, _UD_youtube, _UD_vk, _UD_instagram,
                                     _UD_language,  _UD_ip_address, _UD_follow_privacy, _UD_friend_privacy, _UD_post_privacy, _UD_message_privacy, _UD_confirm_followers, _UD_show_activities_privacy, _UD_birth_privacy,
                                      _UD_visit_privacy, _UD_verified,   _UD_lastseen,  _UD_showlastseen, _UD_e_sentme_msg,  _UD_e_last_notif, _UD_status,  _UD_active, _UD_admin, _UD_registered,  _UD_phone_number,
                                     _UD_is_pro,  _UD_pro_type,  _UD_joined,  _UD_timezone, _UD_referrer,  _UD_balance,  _UD_paypal_email,
                                     _UD_notifications_sound,  _UD_order_posts_by,  _UD_social_login,  _UD_device_id,  _UD_web_device_id, _UD_wallet,  _UD_lat,  _UD_lng, _UD_last_location_update,  _UD_share_my_location,
                                     _UD_url,  _UD_name,  _UD_is_following, _UD_can_follow,  _UD_post_count,  _UD_gender_text,  _UD_lastseen_time_text,  _UD_is_blocked,   
                                     _UD_following_number, _UD_followers_number,        
                                     _UD_Pages_Total, _UD_Groups_Total;
            #endregion

            #region Get/Set Basic
            /// <summary>
            /// The getter hands back the stored string reference. Since .NET strings are immutable,
            /// a caller cannot alter the stored value through that reference; the setter is the
            /// only path that changes it and raises the notification.
            /// </summary>
            public String UD_user_id
            {
                get { return _UD_user_id; }
                set
                {
                    // The static string.Equals(string, string) compares ordinally and accepts
                    // nulls. Null against null counts as equal, so assigning null to a fresh
                    // instance raises nothing. Null against "" counts as unequal, so assigning ""
                    // to a fresh instance raises PropertyChanged once.
                    if (string.Equals(_UD_user_id, value)) { return; }
                    _UD_user_id = value;
                    // The name is passed as a string literal, and listeners match it by exact
                    // text. If the property were renamed without updating this literal, the code
                    // would still compile, but bindings to the new name would no longer refresh.
                    OnPropertyChanged("UD_user_id");
                }
            }
            /// <summary>
            /// The comparison is case-sensitive. Changing "abc" to "Abc" stores the new text and
            /// raises UD_username; assigning "abc" again while it is already stored returns at the
            /// guard with no event.
            /// </summary>
            public String UD_username
            {
                get { return _UD_username; }
                set
                {
                    if (string.Equals(_UD_username, value)) { return; }
                    _UD_username = value;
                    OnPropertyChanged("UD_username");
                }
            }
            /// <summary>
            /// No format check is made, and any string is stored exactly as given. Surrounding
            /// spaces count: " a" versus "a" is a change because the comparison does not trim.
            /// </summary>
            public String UD_email
            {
                get { return _UD_email; }
                set
                {
                    if (string.Equals(_UD_email, value)) { return; }
                    // The field is written before OnPropertyChanged runs. If a handler throws, the
                    // new value is already stored and the exception reaches the code that called
                    // the setter, with no rollback.
                    _UD_email = value;
                    OnPropertyChanged("UD_email");
                }
            }
            /// <summary>
            /// Setting UD_first_name does not touch UD_name or any other field. Each setter changes
            /// only its own field and raises only its own name, so a listener that combines several
            /// values has to react to each of them.
            /// </summary>
            public String UD_first_name
            {
                get { return _UD_first_name; }
                set
                {
                    if (string.Equals(_UD_first_name, value)) { return; }
                    _UD_first_name = value;
                    OnPropertyChanged("UD_first_name");
                }
            }
            /// <summary>
            /// Two threads setting this property at once are not serialized. Both guards can see
            /// the old value, so both writes happen, the last one stays, and each thread raises its
            /// own PropertyChanged.
            /// </summary>
            public String UD_last_name
            {
                get { return _UD_last_name; }
                set
                {
                    if (string.Equals(_UD_last_name, value)) { return; }
                    _UD_last_name = value;
                    OnPropertyChanged("UD_last_name");
                }
            }
            /// <summary>
            /// The class keeps only the text. Nothing here reads, checks or caches what the string
            /// refers to, so a listener refreshed by this notification receives just the new
            /// string.
            /// </summary>
            public String UD_avatar
            {
                get { return _UD_avatar; }
                set
                {
                    if (string.Equals(_UD_avatar, value)) { return; }
                    _UD_avatar = value;
                    OnPropertyChanged("UD_avatar");
                }
            }
            /// <summary>
            /// Assigning the text that is already stored costs one comparison, because the guard
            /// returns before any allocation. Each real change allocates one
            /// PropertyChangedEventArgs in OnPropertyChanged.
            /// </summary>
            public String UD_cover
            {
                get { return _UD_cover; }
                set
                {
                    if (string.Equals(_UD_cover, value)) { return; }
                    _UD_cover = value;
                    OnPropertyChanged("UD_cover");
                }
            }
            /// <summary>
            /// The value is plain text. "1" and "01" are different strings ordinally, so changing
            /// one to the other raises a notification even though both would parse to the same
            /// number.
            /// </summary>
            public String UD_relationship_id
            {
                get { return _UD_relationship_id; }
                set
                {
                    if (string.Equals(_UD_relationship_id, value)) { return; }
                    _UD_relationship_id = value;
                    OnPropertyChanged("UD_relationship_id");
                }
            }
            /// <summary>
            /// Equality is ordinal, so no culture rules apply. A letter written as one precomposed
            /// character and the same letter written as a base character plus a combining mark
            /// compare unequal, and switching between them counts as a change.
            /// </summary>
            public String UD_address
            {
                get { return _UD_address; }
                set
                {
                    if (string.Equals(_UD_address, value)) { return; }
                    _UD_address = value;
                    OnPropertyChanged("UD_address");
                }
            }
            /// <summary>
            /// If a PropertyChanged handler assigns UD_working a different value, the setter runs
            /// re-entrantly and raises a nested notification before the outer call returns. A
            /// handler that writes back the value it just received stops at the guard, so it does
            /// not recurse.
            /// </summary>
            public String UD_working
            {
                get { return _UD_working; }
                set
                {
                    if (string.Equals(_UD_working, value)) { return; }
                    _UD_working = value;
                    OnPropertyChanged("UD_working");
                }
            }
            /// <summary>
            /// Until the first assignment the field holds null. Assigning "" makes it
            /// distinguishable from never-set; assigning null afterwards raises again, because ""
            /// and null differ.
            /// </summary>
            public String UD_working_link
            {
                get { return _UD_working_link; }
                set
                {
                    if (string.Equals(_UD_working_link, value)) { return; }
                    _UD_working_link = value;
                    OnPropertyChanged("UD_working_link");
                }
            }
            /// <summary>
            /// Long text is stored whole, with no length limit here. Comparison is by content, so
            /// an equal string built separately is still recognized as unchanged and raises
            /// nothing.
            /// </summary>
            public String UD_about
            {
                get { return _UD_about; }
                set
                {
                    if (string.Equals(_UD_about, value)) { return; }
                    _UD_about = value;
                    OnPropertyChanged("UD_about");
                }
            }
            /// <summary>
            /// Updates are not batched. Setting UD_school, UD_gender and UD_birthday in a row
            /// raises up to three events, one for each value that actually changed, in the order
            /// the setters run.
            /// </summary>
            public String UD_school
            {
                get { return _UD_school; }
                set
                {
                    if (string.Equals(_UD_school, value)) { return; }
                    _UD_school = value;
                    OnPropertyChanged("UD_school");
                }
            }
            /// <summary>
            /// UD_gender_text is a separate field and is not derived from this one. Updating
            /// UD_gender leaves UD_gender_text as it was until UD_gender_text is set on its own.
            /// </summary>
            public String UD_gender
            {
                get { return _UD_gender; }
                set
                {
                    if (string.Equals(_UD_gender, value)) { return; }
                    _UD_gender = value;
                    OnPropertyChanged("UD_gender");
                }
            }
            /// <summary>
            /// No parsing happens here; the text is kept as given and compared character by
            /// character. Two texts a reader would treat as the same value but that differ in form
            /// still count as a change.
            /// </summary>
            public String UD_birthday
            {
                get { return _UD_birthday; }
                set
                {
                    if (string.Equals(_UD_birthday, value)) { return; }
                    _UD_birthday = value;
                    OnPropertyChanged("UD_birthday");
                }
            }
            public String UD_website
            {
                get { return _UD_website; }
                set
                {
                    if (string.Equals(_UD_website, value)) { return; }
                    _UD_website = value;
                    OnPropertyChanged("UD_website");
                }
            }
            /// <summary>
            /// Reapplying an unchanged copy of the data, for example assigning the same text again
            /// after a reload, raises nothing for this property. Bound views therefore refresh only
            /// for the fields whose text actually differs.
            /// </summary>
            public String UD_facebook
            {
                get { return _UD_facebook; }
                set
                {
                    if (string.Equals(_UD_facebook, value)) { return; }
                    _UD_facebook = value;
                    OnPropertyChanged("UD_facebook");
                }
            }
            public String UD_google
            {
                get { return _UD_google; }
                set
                {
                    if (string.Equals(_UD_google, value)) { return; }
                    _UD_google = value;
                    OnPropertyChanged("UD_google");
                }
            }
            public String UD_twitter
            {
                get { return _UD_twitter; }
                set
                {
                    if (string.Equals(_UD_twitter, value)) { return; }
                    _UD_twitter = value;
                    OnPropertyChanged("UD_twitter");
                }
            }
            /// <summary>
            /// Reading the property has no side effects and raises no event, so a handler can read
            /// this or any other getter of the same object while it runs.
            /// </summary>
            public String UD_linkedin
            {
                get { return _UD_linkedin; }
                set
                {
                    if (string.Equals(_UD_linkedin, value)) { return; }
                    _UD_linkedin = value;
                    OnPropertyChanged("UD_linkedin");
                }
            }
            public String UD_youtube
            {
                get { return _UD_youtube; }
                set
                {
                    if (string.Equals(_UD_youtube, value)) { return; }
                    _UD_youtube = value;
                    OnPropertyChanged("UD_youtube");
                }
            }
            public String UD_vk
            {
                get { return _UD_vk; }
                set
                {
                    if (string.Equals(_UD_vk, value)) { return; }
                    _UD_vk = value;
                    OnPropertyChanged("UD_vk");
                }
            }
            /// <summary>
            /// An unset property returns null. A listener that calls a member on the value, such as
            /// Length, must allow for null.
            /// </summary>
            public String UD_instagram
            {
                get { return _UD_instagram; }
                set
                {
                    if (string.Equals(_UD_instagram, value)) { return; }
                    _UD_instagram = value;
                    OnPropertyChanged("UD_instagram");
                }
            }
            /// <summary>
            /// The comparison is case-sensitive, so "EN" replacing "en" is treated as a change and
            /// notifies listeners, even if both spellings mean the same thing to a reader.
            /// </summary>
            public String UD_language
            {
                get { return _UD_language; }
                set
                {
                    if (string.Equals(_UD_language, value)) { return; }
                    _UD_language = value;
                    OnPropertyChanged("UD_language");
                }
            }
       
            /// <summary>
            /// Whatever text is assigned is stored unchecked. This class never reads the value
            /// itself; only callers see it, through the getter.
            /// </summary>
            public String UD_ip_address
            {
                get { return _UD_ip_address; }
                set
                {
                    if (string.Equals(_UD_ip_address, value)) { return; }
                    _UD_ip_address = value;
                    OnPropertyChanged("UD_ip_address");
                }
            }
            /// <summary>
            /// Listeners and bindings match this event by the exact text "UD_follow_privacy". The
            /// match is case-sensitive, so a binding path that differs only in case does not
            /// receive updates.
            /// </summary>
            public String UD_follow_privacy
            {
                get { return _UD_follow_privacy; }
                set
                {
                    if (string.Equals(_UD_follow_privacy, value)) { return; }
                    _UD_follow_privacy = value;
                    OnPropertyChanged("UD_follow_privacy");
                }
            }
            public String UD_friend_privacy
            {
                get { return _UD_friend_privacy; }
                set
                {
                    if (string.Equals(_UD_friend_privacy, value)) { return; }
                    _UD_friend_privacy = value;
                    OnPropertyChanged("UD_friend_privacy");
                }
            }
            /// <summary>
            /// When several privacy-style properties are set one after another, each raises its own
            /// event immediately. A handler running after the first set can see later properties
            /// still holding their old values.
            /// </summary>
            public String UD_post_privacy
            {
                get { return _UD_post_privacy; }
                set
                {
                    if (string.Equals(_UD_post_privacy, value)) { return; }
                    _UD_post_privacy = value;
                    OnPropertyChanged("UD_post_privacy");
                }
            }
            public String UD_message_privacy
            {
                get { return _UD_message_privacy; }
                set
                {
                    if (string.Equals(_UD_message_privacy, value)) { return; }
                    _UD_message_privacy = value;
                    OnPropertyChanged("UD_message_privacy");
                }
            }
            /// <summary>
            /// Text such as "0", "false" or "no" is stored as given; no code here turns it into a
            /// boolean. Switching between two such spellings therefore raises a notification.
            /// </summary>
            public String UD_confirm_followers
            {
                get { return _UD_confirm_followers; }
                set
                {
                    if (string.Equals(_UD_confirm_followers, value)) { return; }
                    _UD_confirm_followers = value;
                    OnPropertyChanged("UD_confirm_followers");
                }
            }
            public String UD_show_activities_privacy
            {
                get { return _UD_show_activities_privacy; }
                set
                {
                    if (string.Equals(_UD_show_activities_privacy, value)) { return; }
                    _UD_show_activities_privacy = value;
                    OnPropertyChanged("UD_show_activities_privacy");
                }
            }
            public String UD_birth_privacy
            {
                get { return _UD_birth_privacy; }
                set
                {
                    if (string.Equals(_UD_birth_privacy, value)) { return; }
                    _UD_birth_privacy = value;
                    OnPropertyChanged("UD_birth_privacy");
                }
            }
            public String UD_visit_privacy
            {
                get { return _UD_visit_privacy; }
                set
                {
                    if (string.Equals(_UD_visit_privacy, value)) { return; }
                    _UD_visit_privacy = value;
                    OnPropertyChanged("UD_visit_privacy");
                }
            }
            /// <summary>
            /// " 1" and "1" differ because of the leading space, so assigning one after the other
            /// is a change. Nothing here trims or normalizes the value first.
            /// </summary>
            public String UD_verified
            {
                get { return _UD_verified; }
                set
                {
                    if (string.Equals(_UD_verified, value)) { return; }
                    _UD_verified = value;
                    OnPropertyChanged("UD_verified");
                }
            }
            /// <summary>
            /// Setting UD_lastseen does not recompute UD_lastseen_time_text or UD_showlastseen.
            /// Each is stored independently and must be assigned on its own to stay consistent.
            /// </summary>
            public String UD_lastseen
            {
                get { return _UD_lastseen; }
                set
                {
                    if (string.Equals(_UD_lastseen, value)) { return; }
                    _UD_lastseen = value;
                    OnPropertyChanged("UD_lastseen");
                }
            }
            /// <summary>
            /// This value is only stored. No getter in this class consults it, so it does not hide
            /// or change what UD_lastseen returns.
            /// </summary>
            public String UD_showlastseen
            {
                get { return _UD_showlastseen; }
                set
                {
                    if (string.Equals(_UD_showlastseen, value)) { return; }
                    _UD_showlastseen = value;
                    OnPropertyChanged("UD_showlastseen");
                }
            }
           
            public String UD_e_sentme_msg
            {
                get { return _UD_e_sentme_msg; }
                set
                {
                    if (string.Equals(_UD_e_sentme_msg, value)) { return; }
                    _UD_e_sentme_msg = value;
                    OnPropertyChanged("UD_e_sentme_msg");
                }
            }
            public String UD_e_last_notif
            {
                get { return _UD_e_last_notif; }
                set
                {
                    if (string.Equals(_UD_e_last_notif, value)) { return; }
                    _UD_e_last_notif = value;
                    OnPropertyChanged("UD_e_last_notif");
                }
            }
            /// <summary>
            /// A handler that sets UD_status in response to some other property's notification runs
            /// that setter inside the first notification, so the second event arrives before the
            /// first setter returns.
            /// </summary>
            public String UD_status
            {
                get { return _UD_status; }
                set
                {
                    if (string.Equals(_UD_status, value)) { return; }
                    _UD_status = value;
                    OnPropertyChanged("UD_status");
                }
            }
            public String UD_active
            {
                get { return _UD_active; }
                set
                {
                    if (string.Equals(_UD_active, value)) { return; }
                    _UD_active = value;
                    OnPropertyChanged("UD_active");
                }
            }
            public String UD_admin
            {
                get { return _UD_admin; }
                set
                {
                    if (string.Equals(_UD_admin, value)) { return; }
                    _UD_admin = value;
                    OnPropertyChanged("UD_admin");
                }
            }
            /// <summary>
            /// Kept as text with no conversion. Values in different formats are not compared by
            /// meaning, only by characters.
            /// </summary>
            public String UD_registered
            {
                get { return _UD_registered; }
                set
                {
                    if (string.Equals(_UD_registered, value)) { return; }
                    _UD_registered = value;
                    OnPropertyChanged("UD_registered");
                }
            }
            public String UD_phone_number
            {
                get { return _UD_phone_number; }
                set
                {
                    if (string.Equals(_UD_phone_number, value)) { return; }
                    _UD_phone_number = value;
                    OnPropertyChanged("UD_phone_number");
                }
            }
            /// <summary>
            /// UD_is_pro and UD_pro_type are independent. Changing one neither validates nor clears
            /// the other.
            /// </summary>
            public String UD_is_pro
            {
                get { return _UD_is_pro; }
                set
                {
                    if (string.Equals(_UD_is_pro, value)) { return; }
                    _UD_is_pro = value;
                    OnPropertyChanged("UD_is_pro");
                }
            }
            public String UD_pro_type
            {
                get { return _UD_pro_type; }
                set
                {
                    if (string.Equals(_UD_pro_type, value)) { return; }
                    _UD_pro_type = value;
                    OnPropertyChanged("UD_pro_type");
                }
            }
            public String UD_joined
            {
                get { return _UD_joined; }
                set
                {
                    if (string.Equals(_UD_joined, value)) { return; }
                    _UD_joined = value;
                    OnPropertyChanged("UD_joined");
                }
            }
      
            public String UD_timezone
            {
                get { return _UD_timezone; }
                set
                {
                    if (string.Equals(_UD_timezone, value)) { return; }
                    _UD_timezone = value;
                    OnPropertyChanged("UD_timezone");
                }
            }
            public String UD_referrer
            {
                get { return _UD_referrer; }
                set
                {
                    if (string.Equals(_UD_referrer, value)) { return; }
                    _UD_referrer = value;
                    OnPropertyChanged("UD_referrer");
                }
            }
            /// <summary>
            /// No arithmetic happens here. "10" replaced by "10.0" is a change ordinally, and a
            /// caller that needs a number must parse the text itself.
            /// </summary>
            public String UD_balance
            {
                get { return _UD_balance; }
                set
                {
                    if (string.Equals(_UD_balance, value)) { return; }
                    _UD_balance = value;
                    OnPropertyChanged("UD_balance");
                }
            }
            /// <summary>
            /// Separate from UD_email. Setting one neither copies into nor compares against the
            /// other.
            /// </summary>
            public String UD_paypal_email
            {
                get { return _UD_paypal_email; }
                set
                {
                    if (string.Equals(_UD_paypal_email, value)) { return; }
                    _UD_paypal_email = value;
                    OnPropertyChanged("UD_paypal_email");
                }
            }
          
            public String UD_notifications_sound
            {
                get { return _UD_notifications_sound; }
                set
                {
                    if (string.Equals(_UD_notifications_sound, value)) { return; }
                    _UD_notifications_sound = value;
                    OnPropertyChanged("UD_notifications_sound");
                }
            }
            public String UD_order_posts_by
            {
                get { return _UD_order_posts_by; }
                set
                {
                    if (string.Equals(_UD_order_posts_by, value)) { return; }
                    _UD_order_posts_by = value;
                    OnPropertyChanged("UD_order_posts_by");
                }
            }
          
            public String UD_social_login
            {
                get { return _UD_social_login; }
                set
                {
                    if (string.Equals(_UD_social_login, value)) { return; }
                    _UD_social_login = value;
                    OnPropertyChanged("UD_social_login");
                }
            }
            /// <summary>
            /// UD_device_id and UD_web_device_id are stored separately; assigning one leaves the
            /// other untouched.
            /// </summary>
            public String UD_device_id
            {
                get { return _UD_device_id; }
                set
                {
                    if (string.Equals(_UD_device_id, value)) { return; }
                    _UD_device_id = value;
                    OnPropertyChanged("UD_device_id");
                }
            }
            public String UD_web_device_id
            {
                get { return _UD_web_device_id; }
                set
                {
                    if (string.Equals(_UD_web_device_id, value)) { return; }
                    _UD_web_device_id = value;
                    OnPropertyChanged("UD_web_device_id");
                }
            }
            public String UD_wallet
            {
                get { return _UD_wallet; }
                set
                {
                    if (string.Equals(_UD_wallet, value)) { return; }
                    _UD_wallet = value;
                    OnPropertyChanged("UD_wallet");
                }
            }
            /// <summary>
            /// UD_lat and UD_lng are set one at a time. Between the two assignments a listener sees
            /// the object holding one new and one old value, and it receives two separate events.
            /// </summary>
            public String UD_lat
            {
                get { return _UD_lat; }
                set
                {
                    if (string.Equals(_UD_lat, value)) { return; }
                    _UD_lat = value;
                    OnPropertyChanged("UD_lat");
                }
            }
            /// <summary>
            /// Assigning the same UD_lng while UD_lat changes raises only the UD_lat event. A
            /// listener that needs both values should read both getters when either event arrives.
            /// </summary>
            public String UD_lng
            {
                get { return _UD_lng; }
                set
                {
                    if (string.Equals(_UD_lng, value)) { return; }
                    _UD_lng = value;
                    OnPropertyChanged("UD_lng");
                }
            }
            /// <summary>
            /// Not updated by the UD_lat or UD_lng setters. It changes only when assigned directly.
            /// </summary>
            public String UD_last_location_update
            {
                get { return _UD_last_location_update; }
                set
                {
                    if (string.Equals(_UD_last_location_update, value)) { return; }
                    _UD_last_location_update = value;
                    OnPropertyChanged("UD_last_location_update");
                }
            }
            public String UD_share_my_location
            {
                get { return _UD_share_my_location; }
                set
                {
                    if (string.Equals(_UD_share_my_location, value)) { return; }
                    _UD_share_my_location = value;
                    OnPropertyChanged("UD_share_my_location");
                }
            }
       
            public String UD_url
            {
                get { return _UD_url; }
                set
                {
                    if (string.Equals(_UD_url, value)) { return; }
                    _UD_url = value;
                    OnPropertyChanged("UD_url");
                }
            }
            /// <summary>
            /// UD_name is stored on its own. It can disagree with UD_first_name and UD_last_name,
            /// because no code here builds it from them.
            /// </summary>
            public String UD_name
            {
                get { return _UD_name; }
                set
                {
                    if (string.Equals(_UD_name, value)) { return; }
                    _UD_name = value;
                    OnPropertyChanged("UD_name");
                }
            }
            /// <summary>
            /// UD_is_following and UD_can_follow are separate strings. Setting one does not check
            /// or change the other.
            /// </summary>
            public String UD_is_following
            {
                get { return _UD_is_following; }
                set
                {
                    if (string.Equals(_UD_is_following, value)) { return; }
                    _UD_is_following = value;
                    OnPropertyChanged("UD_is_following");
                }
            }
            public String UD_can_follow
            {
                get { return _UD_can_follow; }
                set
                {
                    if (string.Equals(_UD_can_follow, value)) { return; }
                    _UD_can_follow = value;
                    OnPropertyChanged("UD_can_follow");
                }
            }
            /// <summary>
            /// A digits-only string, but text all the same: going from "9" to "10" is a change, and
            /// there is no increment helper, so callers assign the whole new string.
            /// </summary>
            public String UD_post_count
            {
                get { return _UD_post_count; }
                set
                {
                    if (string.Equals(_UD_post_count, value)) { return; }
                    _UD_post_count = value;
                    OnPropertyChanged("UD_post_count");
                }
            }
            public String UD_gender_text
            {
                get { return _UD_gender_text; }
                set
                {
                    if (string.Equals(_UD_gender_text, value)) { return; }
                    _UD_gender_text = value;
                    OnPropertyChanged("UD_gender_text");
                }
            }
            /// <summary>
            /// This text is not computed from UD_lastseen here. It holds exactly what was last
            /// assigned.
            /// </summary>
            public String UD_lastseen_time_text
            {
                get { return _UD_lastseen_time_text; }
                set
                {
                    if (string.Equals(_UD_lastseen_time_text, value)) { return; }
                    _UD_lastseen_time_text = value;
                    OnPropertyChanged("UD_lastseen_time_text");
                }
            }
            public String UD_is_blocked
            {
                get { return _UD_is_blocked; }
                set
                {
                    if (string.Equals(_UD_is_blocked, value)) { return; }
                    _UD_is_blocked = value;
                    OnPropertyChanged("UD_is_blocked");
                }
            }
            /// <summary>
            /// UD_following_number and UD_followers_number are independent text fields. Neither is
            /// counted from any collection in this file.
            /// </summary>
            public String UD_following_number
            {
                get { return _UD_following_number; }
                set
                {
                    if (string.Equals(_UD_following_number, value)) { return; }
                    _UD_following_number = value;
                    OnPropertyChanged("UD_following_number");
                }
            }
            public String UD_followers_number
            {
                get { return _UD_followers_number; }
                set
                {
                    if (string.Equals(_UD_followers_number, value)) { return; }
                    _UD_followers_number = value;
                    OnPropertyChanged("UD_followers_number");
                }
            }
            /// <summary>
            /// The name is capitalized differently from its neighbors, and bindings and listeners
            /// match it case-sensitively. "UD_pages_total" would not match the event raised below.
            /// </summary>
            public String UD_Pages_Total
            {
                get { return _UD_Pages_Total; }
                set
                {
                    if (string.Equals(_UD_Pages_Total, value)) { return; }
                    _UD_Pages_Total = value;
                    OnPropertyChanged("UD_Pages_Total");
                }
            }
            /// <summary>
            /// Setting this does not read Profile.GroupList.Count or any other collection. The
            /// stored text can differ from the number of items a list holds.
            /// </summary>
            public String UD_Groups_Total
            {
                get { return _UD_Groups_Total; }
                set
                {
                    if (string.Equals(_UD_Groups_Total, value)) { return; }
                    _UD_Groups_Total = value;
                    OnPropertyChanged("UD_Groups_Total");
                }
            }
            #endregion

            #region INotifyPropertyChanged

            /// <summary>
            /// NonSerializedAttribute tells serializers that honor it to skip this delegate. A
            /// serialized copy then carries the string values without the subscriber list, and a
            /// deserialized copy starts with no listeners. The field: target attaches the attribute
            /// to the field itself.
            /// </summary>
            [field: System.NonSerialized]
            private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
            /// <summary>
            /// Custom add and remove accessors replace the compiler-generated event. Subscription
            /// goes through the compare-and-swap loops below, and OnPropertyChanged reads the same
            /// private field. Outside code can only add or remove handlers; it can neither invoke
            /// nor reset the list.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    // orgHandler is the snapshot that the new list is built from, and also the
                    // value CompareExchange expects still to find in the field. newHandler is the
                    // candidate list to publish.
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        // The field is read again on each pass. A retry after a lost race
                        // therefore starts from the list another thread has just stored.
                        orgHandler = _propertyChanged;
                        // Delegate.Combine returns a new delegate and leaves orgHandler unchanged.
                        // With no subscribers it returns value itself; with value null it returns
                        // orgHandler, and the loop stores the same list back. Subscribing the same
                        // handler twice adds it twice, and it is then called twice per change.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(orgHandler, value);
                        // CompareExchange returns whatever the field held just before the call. If
                        // that is orgHandler, this thread's store won. If another thread changed
                        // the field first, the loop reads the newer list and rebuilds from it, so
                        // no subscription is lost to a race.
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
                // Removal uses the same retry loop as adding, so a removal racing with an addition
                // on another thread cannot erase that addition.
                remove
                {
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        orgHandler = _propertyChanged;
                        // Delegate.Remove takes out the last occurrence of value. For example,
                        // handlers A, B, A minus A leaves A, B. If value was never added, the
                        // result equals orgHandler and the store changes nothing. Removing the
                        // only handler yields null, which OnPropertyChanged treats as no
                        // subscribers.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(orgHandler, value);
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
            }
            /// <summary>
            /// Public and virtual: a derived class can override how notifications go out, and
            /// outside code can call it with any name, including one no property has. By the
            /// INotifyPropertyChanged convention, null or an empty string signals that all
            /// properties changed.
            /// </summary>
            public virtual void OnPropertyChanged(string propertyName)
            {
                // Copying the field into a local first matters under concurrency. A remove that
                // sets the field to null between the check and the call cannot cause a
                // NullReferenceException, but a handler removed after the copy may still get this
                // one notification.
                System.ComponentModel.PropertyChangedEventHandler handler = _propertyChanged;
                if (handler != null)
                {
                    // Handlers run synchronously, in subscription order, on the thread that called
                    // the setter. If one throws, later handlers in the list are skipped and the
                    // exception leaves the setter. A setter called off the UI thread raises the
                    // event off that thread too.
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
        }

        /// <summary>
        /// Follower uses the same store-then-notify pattern as User_Data with its own, larger set
        /// of string values. The static FollowerList and FollowerUserList collections hold
        /// instances of this class.
        /// </summary>
        public class Follower : System.ComponentModel.INotifyPropertyChanged
        {

            #region Variables Basic

            /// <summary>
            /// Every field is a string that starts as null, and no constructor fills any of them.
            /// Neighboring values such as _F_first_name, _F_last_name and _F_full_name, or
            /// _F_cover, _F_cover_org and _F_cover_full, are separate fields that no code here
            /// keeps in step.
            /// </summary>
            private string _F_user_id, _F_username, _F_email, _F_first_name, _F_last_name,_F_full_name, _F_avatar ,_F_cover,_F_background_image, _F_background_image_status ,_F_relationship_id ,_F_address ,_F_working ,_F_working_link ,
                _F_about ,_F_school ,_F_gender ,_F_birthday ,_F_country_id ,_F_website ,_F_facebook ,_F_google ,_F_twitter ,_F_linkedin ,_F_youtube,_F_vk ,_F_instagram ,_F_language ,
                _F_email_code ,_F_src ,_F_ip_address ,_F_follow_privacy ,_F_friend_privacy ,_F_post_privacy ,_F_message_privacy ,_F_confirm_followers,
                _F_show_activities_privacy,_F_birth_privacy,_F_visit_privacy ,_F_verified ,_F_lastseen ,_F_showlastseen ,_F_emailNotification ,
                _F_e_liked ,_F_e_wondered ,_F_e_shared ,_F_e_followed ,_F_e_commented ,_F_e_visited ,_F_e_liked_page ,_F_e_mentioned ,_F_e_joined_group ,_F_e_accepted ,_F_e_profile_wall_post ,_F_e_sentme_msg ,_F_e_last_notif ,
                _F_status ,_F_active ,_F_admin ,_F_type ,_F_registered ,_F_start_up ,_F_start_up_info ,_F_startup_follow ,_F_startup_image ,_F_last_email_sent ,_F_phone_number ,
                _F_sms_code ,_F_is_pro ,_F_pro_time ,_F_pro_type ,_F_joined ,_F_css_file ,_F_timezone ,_F_referrer ,_F_balance ,_F_paypal_email ,_F_notifications_sound ,
                _F_order_posts_by ,_F_social_login ,_F_device_id ,_F_web_device_id ,_F_wallet ,_F_lat ,_F_lng ,_F_last_location_update , _F_share_my_location,_F_avatar_org,_F_cover_org,_F_cover_full,
                _F_id, _F_url ,_F_name, _F_family_member;

            #endregion

            #region Get/Set Basic

            /// <summary>
            /// F_user_id and F_id are two distinct fields. Assigning one never copies to, compares
            /// with or checks the other.
            /// </summary>
            public String F_user_id
            {
                get { return _F_user_id; }
                set
                {
                    // Null-safe, ordinal check: from null to "5" raises, "5" to "5" does not, "5"
                    // to null raises again.
                    if (string.Equals(_F_user_id, value)) { return; }
                    _F_user_id = value;
                    OnPropertyChanged("F_user_id");
                }
            }

            /// <summary>
            /// Changing only the case, such as "abc" to "ABC", is a real change under ordinal
            /// comparison and notifies listeners.
            /// </summary>
            public String F_username
            {
                get { return _F_username; }
                set
                {
                    if (string.Equals(_F_username, value)) { return; }
                    _F_username = value;
                    OnPropertyChanged("F_username");
                }
            }

            public String F_email
            {
                get { return _F_email; }
                set
                {
                    if (string.Equals(_F_email, value)) { return; }
                    _F_email = value;
                    OnPropertyChanged("F_email");
                }
            }

            public String F_first_name
            {
                get { return _F_first_name; }
                set
                {
                    if (string.Equals(_F_first_name, value)) { return; }
                    _F_first_name = value;
                    OnPropertyChanged("F_first_name");
                }
            }

            public String F_last_name
            {
                get { return _F_last_name; }
                set
                {
                    if (string.Equals(_F_last_name, value)) { return; }
                    _F_last_name = value;
                    OnPropertyChanged("F_last_name");
                }
            }
                 
            /// <summary>
            /// F_full_name is not assembled from F_first_name and F_last_name. A listener showing
            /// it must watch this property itself, because changes to the parts do not raise
            /// "F_full_name".
            /// </summary>
            public String F_full_name
            {
                get { return _F_full_name; }
                set
                {
                    if (string.Equals(_F_full_name, value)) { return; }
                    _F_full_name = value;
                    OnPropertyChanged("F_full_name");
                }
            }

            /// <summary>
            /// F_avatar and F_avatar_org are independent strings. Updating one leaves the other
            /// holding whatever it held before.
            /// </summary>
            public String F_avatar
            {
                get { return _F_avatar; }
                set
                {
                    if (string.Equals(_F_avatar, value)) { return; }
                    _F_avatar = value;
                    OnPropertyChanged("F_avatar");
                }
            }

            public String F_cover
            {
                get { return _F_cover; }
                set
                {
                    if (string.Equals(_F_cover, value)) { return; }
                    _F_cover = value;
                    OnPropertyChanged("F_cover");
                }
            }

            public String F_background_image
            {
                get { return _F_background_image; }
                set
                {
                    if (string.Equals(_F_background_image, value)) { return; }
                    _F_background_image = value;
                    OnPropertyChanged("F_background_image");
                }
            }

            public String F_background_image_status
            {
                get { return _F_background_image_status; }
                set
                {
                    if (string.Equals(_F_background_image_status, value)) { return; }
                    _F_background_image_status = value;
                    OnPropertyChanged("F_background_image_status");
                }
            }

            /// <summary>
            /// Held as text, so "2" and "02" count as different values and switching between them
            /// raises an event.
            /// </summary>
            public String F_relationship_id
            {
                get { return _F_relationship_id; }
                set
                {
                    if (string.Equals(_F_relationship_id, value)) { return; }
                    _F_relationship_id = value;
                    OnPropertyChanged("F_relationship_id");
                }
            }

            public String F_address
            {
                get { return _F_address; }
                set
                {
                    if (string.Equals(_F_address, value)) { return; }
                    _F_address = value;
                    OnPropertyChanged("F_address");
                }
            }

            public String F_working
            {
                get { return _F_working; }
                set
                {
                    if (string.Equals(_F_working, value)) { return; }
                    _F_working = value;
                    OnPropertyChanged("F_working");
                }
            }

            public String F_working_link
            {
                get { return _F_working_link; }
                set
                {
                    if (string.Equals(_F_working_link, value)) { return; }
                    _F_working_link = value;
                    OnPropertyChanged("F_working_link");
                }
            }

            public String F_about
            {
                get { return _F_about; }
                set
                {
                    if (string.Equals(_F_about, value)) { return; }
                    _F_about = value;
                    OnPropertyChanged("F_about");
                }
            }

            public String F_school
            {
                get { return _F_school; }
                set
                {
                    if (string.Equals(_F_school, value)) { return; }
                    _F_school = value;
                    OnPropertyChanged("F_school");
                }
            }

            public String F_gender
            {
                get { return _F_gender; }
                set
                {
                    if (string.Equals(_F_gender, value)) { return; }
                    _F_gender = value;
                    OnPropertyChanged("F_gender");
                }
            }

            public String F_birthday
            {
                get { return _F_birthday; }
                set
                {
                    if (string.Equals(_F_birthday, value)) { return; }
                    _F_birthday = value;
                    OnPropertyChanged("F_birthday");
                }
            }

            /// <summary>
            /// No lookup or range check is applied; whatever text is assigned is kept as is.
            /// </summary>
            public String F_country_id
            {
                get { return _F_country_id; }
                set
                {
                    if (string.Equals(_F_country_id, value)) { return; }
                    _F_country_id = value;
                    OnPropertyChanged("F_country_id");
                }
            }

            public String F_website
            {
                get { return _F_website; }
                set
                {
                    if (string.Equals(_F_website, value)) { return; }
                    _F_website = value;
                    OnPropertyChanged("F_website");
                }
            }

            public String F_facebook
            {
                get { return _F_facebook; }
                set
                {
                    if (string.Equals(_F_facebook, value)) { return; }
                    _F_facebook = value;
                    OnPropertyChanged("F_facebook");
                }
            }

            public String F_google
            {
                get { return _F_google; }
                set
                {
                    if (string.Equals(_F_google, value)) { return; }
                    _F_google = value;
                    OnPropertyChanged("F_google");
                }
            }

            public String F_twitter
            {
                get { return _F_twitter; }
                set
                {
                    if (string.Equals(_F_twitter, value)) { return; }
                    _F_twitter = value;
                    OnPropertyChanged("F_twitter");
                }
            }

            public String F_linkedin
            {
                get { return _F_linkedin; }
                set
                {
                    if (string.Equals(_F_linkedin, value)) { return; }
                    _F_linkedin = value;
                    OnPropertyChanged("F_linkedin");
                }
            }

            public String F_youtube
            {
                get { return _F_youtube; }
                set
                {
                    if (string.Equals(_F_youtube, value)) { return; }
                    _F_youtube = value;
                    OnPropertyChanged("F_youtube");
                }
            }

            public String F_vk
            {
                get { return _F_vk; }
                set
                {
                    if (string.Equals(_F_vk, value)) { return; }
                    _F_vk = value;
                    OnPropertyChanged("F_vk");
                }
            }

            public String F_instagram
            {
                get { return _F_instagram; }
                set
                {
                    if (string.Equals(_F_instagram, value)) { return; }
                    _F_instagram = value;
                    OnPropertyChanged("F_instagram");
                }
            }

            public String F_language
            {
                get { return _F_language; }
                set
                {
                    if (string.Equals(_F_language, value)) { return; }
                    _F_language = value;
                    OnPropertyChanged("F_language");
                }
            }

         

            /// <summary>
            /// Stored and returned like any other field. The class neither hides nor transforms
            /// this text, and the getter returns it unchanged.
            /// </summary>
            public String F_email_code
            {
                get { return _F_email_code; }
                set
                {
                    if (string.Equals(_F_email_code, value)) { return; }
                    _F_email_code = value;
                    OnPropertyChanged("F_email_code");
                }
            }

            /// <summary>
            /// Any string, including an empty one, is accepted. Assigning "" over null counts as a
            /// change and raises "F_src".
            /// </summary>
            public String F_src
            {
                get { return _F_src; }
                set
                {
                    if (string.Equals(_F_src, value)) { return; }
                    _F_src = value;
                    OnPropertyChanged("F_src");
                }
            }

            public String F_ip_address
            {
                get { return _F_ip_address; }
                set
                {
                    if (string.Equals(_F_ip_address, value)) { return; }
                    _F_ip_address = value;
                    OnPropertyChanged("F_ip_address");
                }
            }

            public String F_follow_privacy
            {
                get { return _F_follow_privacy; }
                set
                {
                    if (string.Equals(_F_follow_privacy, value)) { return; }
                    _F_follow_privacy = value;
                    OnPropertyChanged("F_follow_privacy");
                }
            }

            public String F_friend_privacy
            {
                get { return _F_friend_privacy; }
                set
                {
                    if (string.Equals(_F_friend_privacy, value)) { return; }
                    _F_friend_privacy = value;
                    OnPropertyChanged("F_friend_privacy");
                }
            }

            public String F_post_privacy
            {
                get { return _F_post_privacy; }
                set
                {
                    if (string.Equals(_F_post_privacy, value)) { return; }
                    _F_post_privacy = value;
                    OnPropertyChanged("F_post_privacy");
                }
            }

            public String F_message_privacy
            {
                get { return _F_message_privacy; }
                set
                {
                    if (string.Equals(_F_message_privacy, value)) { return; }
                    _F_message_privacy = value;
                    OnPropertyChanged("F_message_privacy");
                }
            }

            public String F_confirm_followers
            {
                get { return _F_confirm_followers; }
                set
                {
                    if (string.Equals(_F_confirm_followers, value)) { return; }
                    _F_confirm_followers = value;
                    OnPropertyChanged("F_confirm_followers");
                }
            }

            public String F_show_activities_privacy
            {
                get { return _F_show_activities_privacy; }
                set
                {
                    if (string.Equals(_F_show_activities_privacy, value)) { return; }
                    _F_show_activities_privacy = value;
                    OnPropertyChanged("F_show_activities_privacy");
                }
            }

            public String F_birth_privacy
            {
                get { return _F_birth_privacy; }
                set
                {
                    if (string.Equals(_F_birth_privacy, value)) { return; }
                    _F_birth_privacy = value;
                    OnPropertyChanged("F_birth_privacy");
                }
            }

            public String F_visit_privacy
            {
                get { return _F_visit_privacy; }
                set
                {
                    if (string.Equals(_F_visit_privacy, value)) { return; }
                    _F_visit_privacy = value;
                    OnPropertyChanged("F_visit_privacy");
                }
            }

            /// <summary>
            /// Text such as "1" and "true" is not treated as equivalent, so changing between them
            /// is a change that raises an event.
            /// </summary>
            public String F_verified
            {
                get { return _F_verified; }
                set
                {
                    if (string.Equals(_F_verified, value)) { return; }
                    _F_verified = value;
                    OnPropertyChanged("F_verified");
                }
            }

            public String F_lastseen
            {
                get { return _F_lastseen; }
                set
                {
                    if (string.Equals(_F_lastseen, value)) { return; }
                    _F_lastseen = value;
                    OnPropertyChanged("F_lastseen");
                }
            }

            public String F_showlastseen
            {
                get { return _F_showlastseen; }
                set
                {
                    if (string.Equals(_F_showlastseen, value)) { return; }
                    _F_showlastseen = value;
                    OnPropertyChanged("F_showlastseen");
                }
            }

            /// <summary>
            /// This field is not linked to the F_e_ prefixed fields below. Setting it leaves each
            /// of them as it was, and each of those raises only its own name.
            /// </summary>
            public String F_emailNotification
            {
                get { return _F_emailNotification; }
                set
                {
                    if (string.Equals(_F_emailNotification, value)) { return; }
                    _F_emailNotification = value;
                    OnPropertyChanged("F_emailNotification");
                }
            }
            /// <summary>
            /// Each of the F_e_ prefixed fields has its own guard and event. Setting ten of them
            /// raises up to ten separate notifications; no combined event exists.
            /// </summary>
            public String F_e_liked
            {
                get { return _F_e_liked; }
                set
                {
                    if (string.Equals(_F_e_liked, value)) { return; }
                    _F_e_liked = value;
                    OnPropertyChanged("F_e_liked");
                }
            }

            public String F_e_wondered
            {
                get { return _F_e_wondered; }
                set
                {
                    if (string.Equals(_F_e_wondered, value)) { return; }
                    _F_e_wondered = value;
                    OnPropertyChanged("F_e_wondered");
                }
            }

            public String F_e_shared
            {
                get { return _F_e_shared; }
                set
                {
                    if (string.Equals(_F_e_shared, value)) { return; }
                    _F_e_shared = value;
                    OnPropertyChanged("F_e_shared");
                }
            }

            public String F_e_followed
            {
                get { return _F_e_followed; }
                set
                {
                    if (string.Equals(_F_e_followed, value)) { return; }
                    _F_e_followed = value;
                    OnPropertyChanged("F_e_followed");
                }
            }

            public String F_e_commented
            {
                get { return _F_e_commented; }
                set
                {
                    if (string.Equals(_F_e_commented, value)) { return; }
                    _F_e_commented = value;
                    OnPropertyChanged("F_e_commented");
                }
            }

            public String F_e_visited
            {
                get { return _F_e_visited; }
                set
                {
                    if (string.Equals(_F_e_visited, value)) { return; }
                    _F_e_visited = value;
                    OnPropertyChanged("F_e_visited");
                }
            }

            public String F_e_liked_page
            {
                get { return _F_e_liked_page; }
                set
                {
                    if (string.Equals(_F_e_liked_page, value)) { return; }
                    _F_e_liked_page = value;
                    OnPropertyChanged("F_e_liked_page");
                }
            }

            public String F_e_mentioned
            {
                get { return _F_e_mentioned; }
                set
                {
                    if (string.Equals(_F_e_mentioned, value)) { return; }
                    _F_e_mentioned = value;
                    OnPropertyChanged("F_e_mentioned");
                }
            }

            public String F_e_joined_group
            {
                get { return _F_e_joined_group; }
                set
                {
                    if (string.Equals(_F_e_joined_group, value)) { return; }
                    _F_e_joined_group = value;
                    OnPropertyChanged("F_e_joined_group");
                }
            }

            public String F_e_accepted
            {
                get { return _F_e_accepted; }
                set
                {
                    if (string.Equals(_F_e_accepted, value)) { return; }
                    _F_e_accepted = value;
                    OnPropertyChanged("F_e_accepted");
                }
            }

            public String F_e_profile_wall_post
            {
                get { return _F_e_profile_wall_post; }
                set
                {
                    if (string.Equals(_F_e_profile_wall_post, value)) { return; }
                    _F_e_profile_wall_post = value;
                    OnPropertyChanged("F_e_profile_wall_post");
                }
            }

            /// <summary>
            /// Independent of User_Data.UD_e_sentme_msg. The two classes share no fields, so
            /// changing one object never affects the other.
            /// </summary>
            public String F_e_sentme_msg
            {
                get { return _F_e_sentme_msg; }
                set
                {
                    if (string.Equals(_F_e_sentme_msg, value)) { return; }
                    _F_e_sentme_msg = value;
                    OnPropertyChanged("F_e_sentme_msg");
                }
            }

            public String F_e_last_notif
            {
                get { return _F_e_last_notif; }
                set
                {
                    if (string.Equals(_F_e_last_notif, value)) { return; }
                    _F_e_last_notif = value;
                    OnPropertyChanged("F_e_last_notif");
                }
            }

            public String F_status
            {
                get { return _F_status; }
                set
                {
                    if (string.Equals(_F_status, value)) { return; }
                    _F_status = value;
                    OnPropertyChanged("F_status");
                }
            }

            public String F_active
            {
                get { return _F_active; }
                set
                {
                    if (string.Equals(_F_active, value)) { return; }
                    _F_active = value;
                    OnPropertyChanged("F_active");
                }
            }

            public String F_admin
            {
                get { return _F_admin; }
                set
                {
                    if (string.Equals(_F_admin, value)) { return; }
                    _F_admin = value;
                    OnPropertyChanged("F_admin");
                }
            }

            /// <summary>
            /// Stored text only; no code in this class branches on its value.
            /// </summary>
            public String F_type
            {
                get { return _F_type; }
                set
                {
                    if (string.Equals(_F_type, value)) { return; }
                    _F_type = value;
                    OnPropertyChanged("F_type");
                }
            }

            public String F_registered
            {
                get { return _F_registered; }
                set
                {
                    if (string.Equals(_F_registered, value)) { return; }
                    _F_registered = value;
                    OnPropertyChanged("F_registered");
                }
            }

            /// <summary>
            /// F_start_up, F_start_up_info, F_startup_follow and F_startup_image are four separate
            /// strings, set and notified one by one.
            /// </summary>
            public String F_start_up
            {
                get { return _F_start_up; }
                set
                {
                    if (string.Equals(_F_start_up, value)) { return; }
                    _F_start_up = value;
                    OnPropertyChanged("F_start_up");
                }
            }

            public String F_start_up_info
            {
                get { return _F_start_up_info; }
                set
                {
                    if (string.Equals(_F_start_up_info, value)) { return; }
                    _F_start_up_info = value;
                    OnPropertyChanged("F_start_up_info");
                }
            }

            public String F_startup_follow
            {
                get { return _F_startup_follow; }
                set
                {
                    if (string.Equals(_F_startup_follow, value)) { return; }
                    _F_startup_follow = value;
                    OnPropertyChanged("F_startup_follow");
                }
            }
            public String F_startup_image
            {
                get { return _F_startup_image; }
                set
                {
                    if (string.Equals(_F_startup_image, value)) { return; }
                    _F_startup_image = value;
                    OnPropertyChanged("F_startup_image");
                }
            }
            public String F_last_email_sent
            {
                get { return _F_last_email_sent; }
                set
                {
                    if (string.Equals(_F_last_email_sent, value)) { return; }
                    _F_last_email_sent = value;
                    OnPropertyChanged("F_last_email_sent");
                }
            }

            public String F_phone_number
            {
                get { return _F_phone_number; }
                set
                {
                    if (string.Equals(_F_phone_number, value)) { return; }
                    _F_phone_number = value;
                    OnPropertyChanged("F_phone_number");
                }
            }
            /// <summary>
            /// Kept exactly as assigned, with no masking in the getter. Anyone holding the object
            /// can read it.
            /// </summary>
            public String F_sms_code
            {
                get { return _F_sms_code; }
                set
                {
                    if (string.Equals(_F_sms_code, value)) { return; }
                    _F_sms_code = value;
                    OnPropertyChanged("F_sms_code");
                }
            }

            public String F_is_pro
            {
                get { return _F_is_pro; }
                set
                {
                    if (string.Equals(_F_is_pro, value)) { return; }
                    _F_is_pro = value;
                    OnPropertyChanged("F_is_pro");
                }
            }

            /// <summary>
            /// Text, not a time value. Nothing here compares it to a clock or expires it.
            /// </summary>
            public String F_pro_time
            {
                get { return _F_pro_time; }
                set
                {
                    if (string.Equals(_F_pro_time, value)) { return; }
                    _F_pro_time = value;
                    OnPropertyChanged("F_pro_time");
                }
            }

            public String F_pro_type
            {
                get { return _F_pro_type; }
                set
                {
                    if (string.Equals(_F_pro_type, value)) { return; }
                    _F_pro_type = value;
                    OnPropertyChanged("F_pro_type");
                }
            }
            public String F_joined
            {
                get { return _F_joined; }
                set
                {
                    if (string.Equals(_F_joined, value)) { return; }
                    _F_joined = value;
                    OnPropertyChanged("F_joined");
                }
            }

            public String F_css_file
            {
                get { return _F_css_file; }
                set
                {
                    if (string.Equals(_F_css_file, value)) { return; }
                    _F_css_file = value;
                    OnPropertyChanged("F_css_file");
                }
            }

            public String F_timezone
            {
                get { return _F_timezone; }
                set
                {
                    if (string.Equals(_F_timezone, value)) { return; }
                    _F_timezone = value;
                    OnPropertyChanged("F_timezone");
                }
            }

            public String F_referrer
            {
                get { return _F_referrer; }
                set
                {
                    if (string.Equals(_F_referrer, value)) { return; }
                    _F_referrer = value;
                    OnPropertyChanged("F_referrer");
                }
            }

            /// <summary>
            /// Ordinal text comparison: "1.50" and "1.5" differ, so replacing one with the other
            /// raises "F_balance".
            /// </summary>
            public String F_balance
            {
                get { return _F_balance; }
                set
                {
                    if (string.Equals(_F_balance, value)) { return; }
                    _F_balance = value;
                    OnPropertyChanged("F_balance");
                }
            }

            public String F_paypal_email
            {
                get { return _F_paypal_email; }
                set
                {
                    if (string.Equals(_F_paypal_email, value)) { return; }
                    _F_paypal_email = value;
                    OnPropertyChanged("F_paypal_email");
                }
            }
           

            public String F_notifications_sound
            {
                get { return _F_notifications_sound; }
                set
                {
                    if (string.Equals(_F_notifications_sound, value)) { return; }
                    _F_notifications_sound = value;
                    OnPropertyChanged("F_notifications_sound");
                }
            }

            public String F_order_posts_by
            {
                get { return _F_order_posts_by; }
                set
                {
                    if (string.Equals(_F_order_posts_by, value)) { return; }
                    _F_order_posts_by = value;
                    OnPropertyChanged("F_order_posts_by");
                }
            }
            
            public String F_social_login
            {
                get { return _F_social_login; }
                set
                {
                    if (string.Equals(_F_social_login, value)) { return; }
                    _F_social_login = value;
                    OnPropertyChanged("F_social_login");
                }
            }

            public String F_device_id
            {
                get { return _F_device_id; }
                set
                {
                    if (string.Equals(_F_device_id, value)) { return; }
                    _F_device_id = value;
                    OnPropertyChanged("F_device_id");
                }
            }

            public String F_web_device_id
            {
                get { return _F_web_device_id; }
                set
                {
                    if (string.Equals(_F_web_device_id, value)) { return; }
                    _F_web_device_id = value;
                    OnPropertyChanged("F_web_device_id");
                }
            }

            public String F_wallet
            {
                get { return _F_wallet; }
                set
                {
                    if (string.Equals(_F_wallet, value)) { return; }
                    _F_wallet = value;
                    OnPropertyChanged("F_wallet");
                }
            }

            /// <summary>
            /// F_lat and F_lng change in two separate steps. A listener reacting to the first event
            /// may read a mixed pair of old and new values.
            /// </summary>
            public String F_lat
            {
                get { return _F_lat; }
                set
                {
                    if (string.Equals(_F_lat, value)) { return; }
                    _F_lat = value;
                    OnPropertyChanged("F_lat");
                }
            }

            public String F_lng
            {
                get { return _F_lng; }
                set
                {
                    if (string.Equals(_F_lng, value)) { return; }
                    _F_lng = value;
                    OnPropertyChanged("F_lng");
                }
            }

            public String F_last_location_update
            {
                get { return _F_last_location_update; }
                set
                {
                    if (string.Equals(_F_last_location_update, value)) { return; }
                    _F_last_location_update = value;
                    OnPropertyChanged("F_last_location_update");
                }
            }

            public String F_share_my_location
            {
                get { return _F_share_my_location; }
                set
                {
                    if (string.Equals(_F_share_my_location, value)) { return; }
                    _F_share_my_location = value;
                    OnPropertyChanged("F_share_my_location");
                }
            }

            /// <summary>
            /// No fallback to F_avatar: an unset F_avatar_org returns null even when F_avatar holds
            /// text.
            /// </summary>
            public String F_avatar_org
            {
                get { return _F_avatar_org; }
                set
                {
                    if (string.Equals(_F_avatar_org, value)) { return; }
                    _F_avatar_org = value;
                    OnPropertyChanged("F_avatar_org");
                }
            }

            /// <summary>
            /// F_cover_org and F_cover are separate fields; updating one does not refresh the
            /// other.
            /// </summary>
            public String F_cover_org
            {
                get { return _F_cover_org; }
                set
                {
                    if (string.Equals(_F_cover_org, value)) { return; }
                    _F_cover_org = value;
                    OnPropertyChanged("F_cover_org");
                }
            }

            /// <summary>
            /// Each of F_cover, F_cover_org and F_cover_full raises only its own name. A view bound
            /// to all three refreshes them one at a time.
            /// </summary>
            public String F_cover_full
            {
                get { return _F_cover_full; }
                set
                {
                    if (string.Equals(_F_cover_full, value)) { return; }
                    _F_cover_full = value;
                    OnPropertyChanged("F_cover_full");
                }
            }

            /// <summary>
            /// F_id is separate from F_user_id. Bindings and lookups must pick the name that
            /// actually holds the value they need.
            /// </summary>
            public String F_id
            {
                get { return _F_id; }
                set
                {
                    if (string.Equals(_F_id, value)) { return; }
                    _F_id = value;
                    OnPropertyChanged("F_id");
                }
            }

            /// <summary>
            /// Stored without validation; malformed text is accepted and notified like any other
            /// change.
            /// </summary>
            public String F_url
            {
                get { return _F_url; }
                set
                {
                    if (string.Equals(_F_url, value)) { return; }
                    _F_url = value;
                    OnPropertyChanged("F_url");
                }
            }

            public String F_name
            {
                get { return _F_name; }
                set
                {
                    if (string.Equals(_F_name, value)) { return; }
                    _F_name = value;
                    OnPropertyChanged("F_name");
                }
            }

            /// <summary>
            /// Last value property of Follower. Like the rest, it starts as null and raises
            /// "F_family_member" only when the assigned text differs from the stored text.
            /// </summary>
            public String F_family_member
            {
                get { return _F_family_member; }
                set
                {
                    if (string.Equals(_F_family_member, value)) { return; }
                    _F_family_member = value;
                    OnPropertyChanged("F_family_member");
                }
            }

            #endregion

            #region INotifyPropertyChanged

            /// <summary>
            /// Each Follower instance has its own delegate field. Subscribing to one Follower hears
            /// nothing from any other instance, even one in the same collection.
            /// </summary>
            [field: System.NonSerialized]
            private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
            /// <summary>
            /// Same lock-free add and remove accessors as in User_Data. A handler stays reachable
            /// from this object until it is removed, so a long-lived Follower keeps its subscribers
            /// alive.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        orgHandler = _propertyChanged;
                        // When the subscriber list is empty, Combine returns value itself, so the
                        // first subscription stores the caller's delegate directly.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(orgHandler, value);
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
                remove
                {
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        orgHandler = _propertyChanged;
                        // Removing a handler that was never subscribed returns the current list
                        // unchanged. The CompareExchange then succeeds at once without altering
                        // anything.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(orgHandler, value);
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
            }
            /// <summary>
            /// Notifies with whatever name is passed. The setters above pass their own literal
            /// names, so a typo in one of those literals would silently break bindings to that
            /// property.
            /// </summary>
            public virtual void OnPropertyChanged(string propertyName)
            {
                // Reading into a local before the null check means the delegate invoked is the
                // same one that was checked, even if another thread removes handlers meanwhile.
                System.ComponentModel.PropertyChangedEventHandler handler = _propertyChanged;
                if (handler != null)
                {
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
        }

        /// <summary>
        /// Group keeps a smaller set of string values with the same guarded setters and thread-safe
        /// subscription. GroupList and GroupUserList hold instances of this class.
        /// </summary>
        public class Group : System.ComponentModel.INotifyPropertyChanged
        {
            #region Variables Basic

            /// <summary>
            /// All fields start as null. Pairs such as _G_id and _G_group_id, or _G_group_name and
            /// _G_name, are separate storage that no code here keeps in step.
            /// </summary>
            private string _G_id, _G_user_id, _G_group_name, _G_group_title, _G_avatar, _G_cover , _G_about , _G_category , _G_privacy ,
                                        _G_join_privacy ,_G_active ,_G_registered ,_G_group_id ,_G_url ,_G_name ,_G_category_id ,_G_type ,_G_username ;

            #endregion

            #region Get/Set Basic

            /// <summary>
            /// G_id and G_group_id are independent. Assigning one does not fill or check the other.
            /// </summary>
            public String G_id
            {
                get { return _G_id; }
                set
                {
                    if (string.Equals(_G_id, value)) { return; }
                    _G_id = value;
                    OnPropertyChanged("G_id");
                }
            }

            public String G_user_id
            {
                get { return _G_user_id; }
                set
                {
                    if (string.Equals(_G_user_id, value)) { return; }
                    _G_user_id = value;
                    OnPropertyChanged("G_user_id");
                }
            }

            /// <summary>
            /// G_group_name and G_name are stored separately; a change to one raises only its own
            /// event.
            /// </summary>
            public String G_group_name
            {
                get { return _G_group_name; }
                set
                {
                    if (string.Equals(_G_group_name, value)) { return; }
                    _G_group_name = value;
                    OnPropertyChanged("G_group_name");
                }
            }

            /// <summary>
            /// Case-sensitive comparison: retyping the title with different capitalization raises
            /// "G_group_title".
            /// </summary>
            public String G_group_title
            {
                get { return _G_group_title; }
                set
                {
                    if (string.Equals(_G_group_title, value)) { return; }
                    _G_group_title = value;
                    OnPropertyChanged("G_group_title");
                }
            }

            public String G_avatar
            {
                get { return _G_avatar; }
                set
                {
                    if (string.Equals(_G_avatar, value)) { return; }
                    _G_avatar = value;
                    OnPropertyChanged("G_avatar");
                }
            }

            public String G_cover
            {
                get { return _G_cover; }
                set
                {
                    if (string.Equals(_G_cover, value)) { return; }
                    _G_cover = value;
                    OnPropertyChanged("G_cover");
                }
            }

            public String G_about
            {
                get { return _G_about; }
                set
                {
                    if (string.Equals(_G_about, value)) { return; }
                    _G_about = value;
                    OnPropertyChanged("G_about");
                }
            }

            public String G_category
            {
                get { return _G_category; }
                set
                {
                    if (string.Equals(_G_category, value)) { return; }
                    _G_category = value;
                    OnPropertyChanged("G_category");
                }
            }

            /// <summary>
            /// Plain text with no list of allowed values; anything assigned is kept and notified.
            /// </summary>
            public String G_privacy
            {
                get { return _G_privacy; }
                set
                {
                    if (string.Equals(_G_privacy, value)) { return; }
                    _G_privacy = value;
                    OnPropertyChanged("G_privacy");
                }
            }

            /// <summary>
            /// Independent of G_privacy. Setting one does not alter or validate the other.
            /// </summary>
            public String G_join_privacy
            {
                get { return _G_join_privacy; }
                set
                {
                    if (string.Equals(_G_join_privacy, value)) { return; }
                    _G_join_privacy = value;
                    OnPropertyChanged("G_join_privacy");
                }
            }

            public String G_active
            {
                get { return _G_active; }
                set
                {
                    if (string.Equals(_G_active, value)) { return; }
                    _G_active = value;
                    OnPropertyChanged("G_active");
                }
            }

            public String G_registered
            {
                get { return _G_registered; }
                set
                {
                    if (string.Equals(_G_registered, value)) { return; }
                    _G_registered = value;
                    OnPropertyChanged("G_registered");
                }
            }

            /// <summary>
            /// Changing G_group_id on an object already in GroupList does not raise
            /// CollectionChanged. Only this property's own PropertyChanged event fires.
            /// </summary>
            public String G_group_id
            {
                get { return _G_group_id; }
                set
                {
                    if (string.Equals(_G_group_id, value)) { return; }
                    _G_group_id = value;
                    OnPropertyChanged("G_group_id");
                }
            }

            public String G_url
            {
                get { return _G_url; }
                set
                {
                    if (string.Equals(_G_url, value)) { return; }
                    _G_url = value;
                    OnPropertyChanged("G_url");
                }
            }

            /// <summary>
            /// An unset G_name returns null, not G_group_name or G_group_title; nothing here falls
            /// back from one to another.
            /// </summary>
            public String G_name
            {
                get { return _G_name; }
                set
                {
                    if (string.Equals(_G_name, value)) { return; }
                    _G_name = value;
                    OnPropertyChanged("G_name");
                }
            }

            /// <summary>
            /// G_category_id and G_category are separate strings. Neither is looked up from the
            /// other.
            /// </summary>
            public String G_category_id
            {
                get { return _G_category_id; }
                set
                {
                    if (string.Equals(_G_category_id, value)) { return; }
                    _G_category_id = value;
                    OnPropertyChanged("G_category_id");
                }
            }

            /// <summary>
            /// Stored text only; no code in Group reads it to decide anything.
            /// </summary>
            public String G_type
            {
                get { return _G_type; }
                set
                {
                    if (string.Equals(_G_type, value)) { return; }
                    _G_type = value;
                    OnPropertyChanged("G_type");
                }
            }

            /// <summary>
            /// Last value property of Group. It follows the same null start, ordinal guard and
            /// store-then-notify order as the rest.
            /// </summary>
            public String G_username
            {
                get { return _G_username; }
                set
                {
                    if (string.Equals(_G_username, value)) { return; }
                    _G_username = value;
                    OnPropertyChanged("G_username");
                }
            }

            #endregion

            #region INotifyPropertyChanged

            /// <summary>
            /// Per-instance subscriber field, skipped by serializers that honor
            /// NonSerializedAttribute, so each Group keeps its own list of listeners.
            /// </summary>
            [field: System.NonSerialized]
            private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
            /// <summary>
            /// Handlers added here are called only for this Group's property changes. Adding the
            /// Group to a collection does not subscribe the collection to them.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        orgHandler = _propertyChanged;
                        // CompareExchange publishes newHandler only if the field still equals
                        // orgHandler. Otherwise the loop rebuilds from the fresh value, so
                        // concurrent subscriptions are both kept.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(orgHandler, value);
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
                remove
                {
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        orgHandler = _propertyChanged;
                        // After the last handler is removed the field becomes null, and
                        // OnPropertyChanged then skips raising the event.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(orgHandler, value);
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
            }
            /// <summary>
            /// Raises synchronously on the caller's thread. A setter run from a background thread
            /// notifies from that thread.
            /// </summary>
            public virtual void OnPropertyChanged(string propertyName)
            {
                System.ComponentModel.PropertyChangedEventHandler handler = _propertyChanged;
                if (handler != null)
                {
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
        }

        /// <summary>
        /// Liked_Pages stores string values for one item, with guarded setters and the same
        /// subscription scheme. Liked_PagesList and Liked_PagesUserList hold instances of this
        /// class.
        /// </summary>
        public class Liked_Pages : System.ComponentModel.INotifyPropertyChanged
        {
            #region Variables Basic

            /// <summary>
            /// All fields start as null and none is computed from another. For example,
            /// _P_page_name, _P_name and _P_username are three independent strings.
            /// </summary>
            private string _P_page_id, _P_user_id, _P_page_name, _P_page_title, _P_page_description, _P_avatar, _P_cover , _P_page_category , _P_website , _P_facebook , _P_google , _P_vk ,
                                         _P_twitter , _P_linkedin , _P_company , _P_phone ,  _P_address , _P_call_action_type , _P_call_action_type_url ,_P_background_image ,
                                        _P_background_image_status , _P_instgram ,_P_youtube , _P_verified , _P_active ,_P_registered ,_P_boosted ,_P_about ,_P_id ,
                                        _P_type ,  _P_url , _P_name ,_P_rating ,_P_category ,_P_is_page_onwer ,_P_username ,_P_post_count ,_P_is_liked ,_P_call_action_type_text;

            #endregion

            #region Get/Set Basic

            /// <summary>
            /// P_page_id and P_id are separate fields; setting one leaves the other as it was.
            /// </summary>
            public String P_page_id
            {
                get { return _P_page_id; }
                set
                {
                    if (string.Equals(_P_page_id, value)) { return; }
                    _P_page_id = value;
                    OnPropertyChanged("P_page_id");
                }
            }

            public String P_user_id
            {
                get { return _P_user_id; }
                set
                {
                    if (string.Equals(_P_user_id, value)) { return; }
                    _P_user_id = value;
                    OnPropertyChanged("P_user_id");
                }
            }

            /// <summary>
            /// Changing P_page_name raises only "P_page_name". A view showing P_name does not
            /// refresh from it.
            /// </summary>
            public String P_page_name
            {
                get { return _P_page_name; }
                set
                {
                    if (string.Equals(_P_page_name, value)) { return; }
                    _P_page_name = value;
                    OnPropertyChanged("P_page_name");
                }
            }

            /// <summary>
            /// Ordinal, case-sensitive comparison: a title that changes only in capitalization
            /// still counts as changed.
            /// </summary>
            public String P_page_title
            {
                get { return _P_page_title; }
                set
                {
                    if (string.Equals(_P_page_title, value)) { return; }
                    _P_page_title = value;
                    OnPropertyChanged("P_page_title");
                }
            }

            /// <summary>
            /// Long text is stored whole and compared by content, so reassigning identical text
            /// raises nothing.
            /// </summary>
            public String P_page_description
            {
                get { return _P_page_description; }
                set
                {
                    if (string.Equals(_P_page_description, value)) { return; }
                    _P_page_description = value;
                    OnPropertyChanged("P_page_description");
                }
            }

            public String P_avatar
            {
                get { return _P_avatar; }
                set
                {
                    if (string.Equals(_P_avatar, value)) { return; }
                    _P_avatar = value;
                    OnPropertyChanged("P_avatar");
                }
            }

            public String P_cover
            {
                get { return _P_cover; }
                set
                {
                    if (string.Equals(_P_cover, value)) { return; }
                    _P_cover = value;
                    OnPropertyChanged("P_cover");
                }
            }

            public String P_page_category
            {
                get { return _P_page_category; }
                set
                {
                    if (string.Equals(_P_page_category, value)) { return; }
                    _P_page_category = value;
                    OnPropertyChanged("P_page_category");
                }
            }

            public String P_website
            {
                get { return _P_website; }
                set
                {
                    if (string.Equals(_P_website, value)) { return; }
                    _P_website = value;
                    OnPropertyChanged("P_website");
                }
            }

            public String P_facebook
            {
                get { return _P_facebook; }
                set
                {
                    if (string.Equals(_P_facebook, value)) { return; }
                    _P_facebook = value;
                    OnPropertyChanged("P_facebook");
                }
            }

            public String P_google
            {
                get { return _P_google; }
                set
                {
                    if (string.Equals(_P_google, value)) { return; }
                    _P_google = value;
                    OnPropertyChanged("P_google");
                }
            }

            public String P_vk
            {
                get { return _P_vk; }
                set
                {
                    if (string.Equals(_P_vk, value)) { return; }
                    _P_vk = value;
                    OnPropertyChanged("P_vk");
                }
            }

            public String P_twitter
            {
                get { return _P_twitter; }
                set
                {
                    if (string.Equals(_P_twitter, value)) { return; }
                    _P_twitter = value;
                    OnPropertyChanged("P_twitter");
                }
            }

            public String P_linkedin
            {
                get { return _P_linkedin; }
                set
                {
                    if (string.Equals(_P_linkedin, value)) { return; }
                    _P_linkedin = value;
                    OnPropertyChanged("P_linkedin");
                }
            }

            public String P_company
            {
                get { return _P_company; }
                set
                {
                    if (string.Equals(_P_company, value)) { return; }
                    _P_company = value;
                    OnPropertyChanged("P_company");
                }
            }

            public String P_phone
            {
                get { return _P_phone; }
                set
                {
                    if (string.Equals(_P_phone, value)) { return; }
                    _P_phone = value;
                    OnPropertyChanged("P_phone");
                }
            }

            public String P_address
            {
                get { return _P_address; }
                set
                {
                    if (string.Equals(_P_address, value)) { return; }
                    _P_address = value;
                    OnPropertyChanged("P_address");
                }
            }

            /// <summary>
            /// P_call_action_type, P_call_action_type_url and P_call_action_type_text are three
            /// independent fields. None is derived from another, so each must be set to stay
            /// consistent.
            /// </summary>
            public String P_call_action_type
            {
                get { return _P_call_action_type; }
                set
                {
                    if (string.Equals(_P_call_action_type, value)) { return; }
                    _P_call_action_type = value;
                    OnPropertyChanged("P_call_action_type");
                }
            }

            /// <summary>
            /// Stored without any format check; any text is accepted.
            /// </summary>
            public String P_call_action_type_url
            {
                get { return _P_call_action_type_url; }
                set
                {
                    if (string.Equals(_P_call_action_type_url, value)) { return; }
                    _P_call_action_type_url = value;
                    OnPropertyChanged("P_call_action_type_url");
                }
            }

            public String P_background_image
            {
                get { return _P_background_image; }
                set
                {
                    if (string.Equals(_P_background_image, value)) { return; }
                    _P_background_image = value;
                    OnPropertyChanged("P_background_image");
                }
            }

            public String P_background_image_status
            {
                get { return _P_background_image_status; }
                set
                {
                    if (string.Equals(_P_background_image_status, value)) { return; }
                    _P_background_image_status = value;
                    OnPropertyChanged("P_background_image_status");
                }
            }

            /// <summary>
            /// The notification name is the literal "P_instgram", and bindings must use that exact
            /// spelling to receive updates.
            /// </summary>
            public String P_instgram
            {
                get { return _P_instgram; }
                set
                {
                    if (string.Equals(_P_instgram, value)) { return; }
                    _P_instgram = value;
                    OnPropertyChanged("P_instgram");
                }
            }

            public String P_youtube
            {
                get { return _P_youtube; }
                set
                {
                    if (string.Equals(_P_youtube, value)) { return; }
                    _P_youtube = value;
                    OnPropertyChanged("P_youtube");
                }
            }

            public String P_verified
            {
                get { return _P_verified; }
                set
                {
                    if (string.Equals(_P_verified, value)) { return; }
                    _P_verified = value;
                    OnPropertyChanged("P_verified");
                }
            }

            public String P_active
            {
                get { return _P_active; }
                set
                {
                    if (string.Equals(_P_active, value)) { return; }
                    _P_active = value;
                    OnPropertyChanged("P_active");
                }
            }

            public String P_registered
            {
                get { return _P_registered; }
                set
                {
                    if (string.Equals(_P_registered, value)) { return; }
                    _P_registered = value;
                    OnPropertyChanged("P_registered");
                }
            }

            public String P_boosted
            {
                get { return _P_boosted; }
                set
                {
                    if (string.Equals(_P_boosted, value)) { return; }
                    _P_boosted = value;
                    OnPropertyChanged("P_boosted");
                }
            }

            public String P_about
            {
                get { return _P_about; }
                set
                {
                    if (string.Equals(_P_about, value)) { return; }
                    _P_about = value;
                    OnPropertyChanged("P_about");
                }
            }

            /// <summary>
            /// P_id is independent of P_page_id. Lookups that match on one will not see values
            /// stored only in the other.
            /// </summary>
            public String P_id
            {
                get { return _P_id; }
                set
                {
                    if (string.Equals(_P_id, value)) { return; }
                    _P_id = value;
                    OnPropertyChanged("P_id");
                }
            }

            public String P_type
            {
                get { return _P_type; }
                set
                {
                    if (string.Equals(_P_type, value)) { return; }
                    _P_type = value;
                    OnPropertyChanged("P_type");
                }
            }

            public String P_url
            {
                get { return _P_url; }
                set
                {
                    if (string.Equals(_P_url, value)) { return; }
                    _P_url = value;
                    OnPropertyChanged("P_url");
                }
            }

            public String P_name
            {
                get { return _P_name; }
                set
                {
                    if (string.Equals(_P_name, value)) { return; }
                    _P_name = value;
                    OnPropertyChanged("P_name");
                }
            }

            /// <summary>
            /// Text, not a number. "4" and "4.0" differ, and no averaging or rounding happens here.
            /// </summary>
            public String P_rating
            {
                get { return _P_rating; }
                set
                {
                    if (string.Equals(_P_rating, value)) { return; }
                    _P_rating = value;
                    OnPropertyChanged("P_rating");
                }
            }

            /// <summary>
            /// P_category and P_page_category are separate fields; changing one does not update the
            /// other.
            /// </summary>
            public String P_category
            {
                get { return _P_category; }
                set
                {
                    if (string.Equals(_P_category, value)) { return; }
                    _P_category = value;
                    OnPropertyChanged("P_category");
                }
            }

            /// <summary>
            /// The event name is the exact literal "P_is_page_onwer", so a binding must use the
            /// same spelling to be refreshed.
            /// </summary>
            public String P_is_page_onwer
            {
                get { return _P_is_page_onwer; }
                set
                {
                    if (string.Equals(_P_is_page_onwer, value)) { return; }
                    _P_is_page_onwer = value;
                    OnPropertyChanged("P_is_page_onwer");
                }
            }

            public String P_username
            {
                get { return _P_username; }
                set
                {
                    if (string.Equals(_P_username, value)) { return; }
                    _P_username = value;
                    OnPropertyChanged("P_username");
                }
            }

            public String P_post_count
            {
                get { return _P_post_count; }
                set
                {
                    if (string.Equals(_P_post_count, value)) { return; }
                    _P_post_count = value;
                    OnPropertyChanged("P_post_count");
                }
            }

            /// <summary>
            /// Setting P_is_liked on an item inside Liked_PagesList does not remove or move it in
            /// that collection; only this property's event fires.
            /// </summary>
            public String P_is_liked
            {
                get { return _P_is_liked; }
                set
                {
                    if (string.Equals(_P_is_liked, value)) { return; }
                    _P_is_liked = value;
                    OnPropertyChanged("P_is_liked");
                }
            }

            /// <summary>
            /// Last value property of Liked_Pages. It follows the same null start, ordinal guard
            /// and store-then-notify order as the others in this class.
            /// </summary>
            public String P_call_action_type_text
            {
                get { return _P_call_action_type_text; }
                set
                {
                    if (string.Equals(_P_call_action_type_text, value)) { return; }
                    _P_call_action_type_text = value;
                    OnPropertyChanged("P_call_action_type_text");
                }
            }

            #endregion

            #region INotifyPropertyChanged

            /// <summary>
            /// Each Liked_Pages object has its own subscriber field, skipped by serializers that
            /// honor NonSerializedAttribute.
            /// </summary>
            [field: System.NonSerialized]
            private System.ComponentModel.PropertyChangedEventHandler _propertyChanged;
            /// <summary>
            /// Same lock-free accessors as the other classes. Subscribing the same handler twice
            /// makes it run twice per change until it is removed twice.
            /// </summary>
            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
            {
                add
                {
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        orgHandler = _propertyChanged;
                        // Combine with a null value returns orgHandler, so subscribing null leaves
                        // the list as it was.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(orgHandler, value);
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
                remove
                {
                    System.ComponentModel.PropertyChangedEventHandler orgHandler;
                    System.ComponentModel.PropertyChangedEventHandler newHandler;
                    do
                    {
                        orgHandler = _propertyChanged;
                        // Remove with a null value returns orgHandler, so unsubscribing null
                        // changes nothing.
                        newHandler = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(orgHandler, value);
                    } while ((object)System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, orgHandler) != orgHandler);
                }
            }
            /// <summary>
            /// Virtual and public like its counterparts. Any caller can raise a notification here
            /// without changing a field.
            /// </summary>
            public virtual void OnPropertyChanged(string propertyName)
            {
                System.ComponentModel.PropertyChangedEventHandler handler = _propertyChanged;
                if (handler != null)
                {
                    // A new PropertyChangedEventArgs is created for each call. An exception from a
                    // handler stops the remaining handlers and propagates to the setter's caller
                    // after the field has already changed.
                    handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                }
            }
            #endregion
        }
    }
}
