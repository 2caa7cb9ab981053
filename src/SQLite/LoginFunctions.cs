/*
 * Reads and writes the stored login in its own SQLite file with a single LoginTableDB table, and
 * looks it up either as the first row or by status.
 */
using System;
using System.Linq;
using SQLite.Net;
using ZalviVex.SQLite.Tables;
using Xamarin.Forms;

namespace ZalviVex.SQLite
{
    /// <summary>
    /// Owns one SQLite connection to LoginTableDB.db3, the stored login; dispose each instance so
    /// the connection is closed.
    /// </summary>
    public class LoginFunctions : IDisposable
    {
        /// <summary>
        /// Opened in the constructor and closed only by Dispose; every method needs an instance
        /// that is not yet disposed.
        /// </summary>
        private SQLiteConnection Connection;

        public void Dispose()
        {
            Connection.Dispose();
        }

        public LoginFunctions()
        {
            // Needs a SQLiteData implementation registered with DependencyService; it supplies the
            // platform and the folder for the database file.
            var sqliteConnection = DependencyService.Get<SQLiteData>().GetConnectionString();
            Connection = new SQLiteConnection(sqliteConnection.Platform, System.IO.Path.Combine(sqliteConnection.DirectoriDB, "LoginTableDB.db3"));
            // Creates the table when the file lacks it, so a fresh install can query straight
            // away.
            Connection.CreateTable<LoginTableDB>();
        }

        public void InsertLoginCredentials(LoginTableDB row)
        {
            try
            {
                // A failing insert is caught and dropped, so the caller gets no signal of it.
                Connection.Insert(row);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        public void UpdateLoginCredentials(LoginTableDB row)
        {
            try
            {
                // Rows are matched by primary key; a row whose key is not in the table changes
                // nothing.
                Connection.Update(row);
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        /// <summary>
        /// The status of the stored login, or null when none is stored.
        /// </summary>
        public string GetLoginCredentialsStatus()
        {
            try
            {
                // Takes the first row in table order, whatever its status.
                return Connection.Table<LoginTableDB>().FirstOrDefault()?.Status;
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
        }

        public LoginTableDB GetLoginCredentials(string status)
        {
            try
            {
                // The status is bound as a parameter. A null status matches no row, since = NULL
                // is never true in SQL.
                return Connection.Query<LoginTableDB>("SELECT * FROM LoginTableDB WHERE Status = ?", status).FirstOrDefault();
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
        }
    }
}
