/*
 * The signed-in user's profile as stored on the device, one row per insert, with every value,
 * counts included, kept as a string.
 */
using SQLite;

namespace ZalviVex.SQLite.Tables
{
    public class LoginUserProfileTableDB
    {
        /// <summary>
        /// Local key only; UpdateProfileCredentials finds the row by it.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int AutoID { get; set; }
        /// <summary>
        /// The lookup column for GetProfileCredentialsById; nothing in the table makes it unique.
        /// </summary>
        public string UserID { get; set; }
        public string name { get; set; }
        public string avatar { get; set; }
        public string cover { get; set; }
        public string birthday { get; set; }
        public string address { get; set; }
        public string gender { get; set; }
        public string email { get; set; }
        public string username { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string about { get; set; }
        public string website { get; set; }
        public string phone_number { get; set; }
        public string school { get; set; }
        public string working { get; set; }
        public string facebook { get; set; }
        public string google { get; set; }
        public string youtube { get; set; }
        public string vk { get; set; }
        public string instagram { get; set; }
        public string twitter { get; set; }
        public string linkedin { get; set; }
        /// <summary>
        /// The counts are strings, so comparing or sorting them needs parsing first; as text, "9"
        /// sorts after "10".
        /// </summary>
        public string following_number { get; set; }
        public string followers_number { get; set; }
        public string Groups_Total { get; set; }
    }
}
