using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using ZalviVex.SQLite;

namespace ZalviVex
{
    /// <summary>
    /// The app's settings and the signed-in account's values while it runs.
    /// </summary>
    public static class Settings
    {
        // The app's server; the phone points it at the server to use (no trailing slash).
        public static string Website = "http://localhost:5080";

        // Signed-in account, read from the stored login at start.
        public static string User_id { get; set; }
        public static string Session { get; set; }
        public static string Username { get; set; }
        public static string UserFullName { get; set; }
        public static ImageSource Avatarimage { get; set; }
        public static ImageSource Coverimage { get; set; }

        // Theme: one of the three is on.
        public static bool DarkTheme = false;
        public static bool LightTheme = false;
        public static bool DefaultTheme = true;
        public static string MainColor = "#c72508";
        public static bool Show_Cutsom_Logo_And_Header_On_the_Top = false;

        // Follow button colours and icons of the people cards.
        public static string ButtonColorNormal = "#c72508";
        public static string ButtonTextColorNormal = "#ffffff";
        public static string ButtonLightColor = "#efefef";
        public static string ButtonTextLightColor = "#444444";
        public static string Add_Icon = "Add.png";
        public static string CheckMark_Icon = "CheckMark.png";

        public static string InviteSMSText => "Hey! Join me on ZalviVex, the social network for friends: " + Website;
        public static string Messenger_Package_Name = "com.zalvivex.messenger";

        /// <summary>
        /// The category names the pickers show, in id order, as CatigoriesFunction keeps them.
        /// </summary>
        public static List<string> AddIemsCatigorieses
        {
            get
            {
                using (var catigories = new CatigoriesFunction())
                {
                    var list = catigories.Get_CatigoriesList_Credentials();
                    if (list == null || list.Count == 0)
                    {
                        catigories.Insert_Catigories_Credentials(catigories.AddIemsCatigorieses());
                        list = catigories.Get_CatigoriesList_Credentials();
                    }
                    return list.OrderBy(a => int.Parse(a.Key)).Select(a => a.Value).ToList();
                }
            }
        }
    }
}
