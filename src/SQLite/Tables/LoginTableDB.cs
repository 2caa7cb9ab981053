using SQLite;

namespace ZalviVex.SQLite.Tables
{
    public class LoginTableDB
    {
        [PrimaryKey, AutoIncrement]
        public int AutoID { get; set; }
        public string UserID { get; set; }
        public string Username { get; set; }
        public string Session { get; set; }
        // "Registered" until the walkthrough is finished, then "Active".
        public string Status { get; set; }
    }
}
