// Stand-in for the SQLite.Net-PCL package, mapped onto sqlite-net-pcl: the connection
// constructor ZalviVex calls and the platform interface (a host implements it; it is ignored).
// No SQLite.Net.Attributes: sqlite-net-pcl matches its own attribute types exactly, so
// subclasses would be silently ignored; table classes use global::SQLite.PrimaryKey etc.
namespace SQLite.Net.Interop
{
    public interface ISQLitePlatform { }
}

namespace SQLite.Net
{
    public class SQLiteConnection : global::SQLite.SQLiteConnection
    {
        public SQLiteConnection(SQLite.Net.Interop.ISQLitePlatform platform, string databasePath)
            : base(databasePath) { }
    }
}

