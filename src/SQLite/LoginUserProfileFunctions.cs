using System;
using System.Linq;
using SQLite.Net;
using ZalviVex.SQLite.Tables;
using Xamarin.Forms;

namespace ZalviVex.SQLite
{
    /// <summary>
    /// Owns one SQLite connection to LoginUserProfileTableDB.db3, the signed-in user's profile;
    /// dispose each instance so the connection is closed.
    /// </summary>
    public class LoginUserProfileFunctions : IDisposable
    {
        private SQLiteConnection Connection;

        public void Dispose()
        {
            Connection.Dispose();
        }

        public LoginUserProfileFunctions()
        {
            var sqliteConnection = DependencyService.Get<SQLiteData>().GetConnectionString();
            Connection = new SQLiteConnection(sqliteConnection.Platform, System.IO.Path.Combine(sqliteConnection.DirectoriDB, "LoginUserProfileTableDB.db3"));
            Connection.CreateTable<LoginUserProfileTableDB>();
        }

        public LoginUserProfileTableDB GetProfileCredentialsById(string userId)
        {
            return Connection.Query<LoginUserProfileTableDB>("SELECT * FROM LoginUserProfileTableDB WHERE UserID = ?", userId).FirstOrDefault();
        }

        public void UpdateProfileCredentials(LoginUserProfileTableDB row)
        {
            Connection.Update(row);
        }

        public void InsertProfileCredentials(LoginUserProfileTableDB row)
        {
            Connection.Insert(row);
        }
    }
}
