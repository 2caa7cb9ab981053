/*
 * Keeps the signed-in user's profile rows in their own SQLite file, which Update_MyProfile_Page
 * reads by user id and then rewrites.
 */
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
            // Same SQLiteData dependency as LoginFunctions; the table is created when missing.
            var sqliteConnection = DependencyService.Get<SQLiteData>().GetConnectionString();
            Connection = new SQLiteConnection(sqliteConnection.Platform, System.IO.Path.Combine(sqliteConnection.DirectoriDB, "LoginUserProfileTableDB.db3"));
            Connection.CreateTable<LoginUserProfileTableDB>();
        }

        public LoginUserProfileTableDB GetProfileCredentialsById(string userId)
        {
            try
            {
                // With several rows for one UserID only the first is returned. A null id matches
                // none and gives null, as does any error.
                return Connection.Query<LoginUserProfileTableDB>("SELECT * FROM LoginUserProfileTableDB WHERE UserID = ?", userId).FirstOrDefault();
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
        }

        public void UpdateProfileCredentials(LoginUserProfileTableDB row)
        {
            try
            {
                // Update matches on AutoID, so a row read with GetProfileCredentialsById, changed
                // and passed back rewrites that same row.
                Connection.Update(row);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        public void InsertProfileCredentials(LoginUserProfileTableDB row)
        {
            try
            {
                // AutoID is assigned on insert. Inserting again for the same UserID adds a second
                // row rather than replacing the first.
                Connection.Insert(row);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }
    }
}
