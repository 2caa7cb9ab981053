/*
 * One category row: a local auto-numbered key plus the category's own id and name, kept as
 * strings.
 */
using SQLite;

namespace ZalviVex.SQLite.Tables
{
    public class CatigoriesDB
    {
        [PrimaryKey, AutoIncrement]
        public int AutoID { get; set; }
        public string Catigories_Id { get; set; }
        public string Catigories_Name { get; set; }
    }
}
