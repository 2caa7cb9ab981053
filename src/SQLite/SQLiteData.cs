using SQLite.Net.Interop;

namespace ZalviVex.SQLite
{
    /// <summary>
    /// Given by the phone: where the app's .db3 files live and the SQLite platform to open them with.
    /// </summary>
    public interface SQLiteData
    {
        SQLiteConnectionString GetConnectionString();
    }

    public class SQLiteConnectionString
    {
        public ISQLitePlatform Platform { get; set; }
        public string DirectoriDB { get; set; }
    }
}
