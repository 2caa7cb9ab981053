/*
 * One community row with a local auto-numbered key; the id, name, picture, type fields and URL are
 * all strings.
 */
using SQLite;

namespace ZalviVex.SQLite.Tables
{
    public class CommunitiesDB
    {
        /// <summary>
        /// AutoID numbers rows locally; CommunityID is the separate id stored for the community.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int AutoID { get; set; }
        public string CommunityID { get; set; }
        public string CommunityName { get; set; }
        public string CommunityPicture { get; set; }
        public string CommunityType { get; set; }
        public string CommunityTypeLabel { get; set; }
        public string CommunityTypeID { get; set; }
        public string CommunityUrl { get; set; }
    }
}
