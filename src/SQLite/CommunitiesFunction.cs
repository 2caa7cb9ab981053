/*
 * Caches community rows in a local SQLite table and reads the group rows back as display objects.
 * The constructor opens the database file in the folder that the SQLiteData service reports and
 * creates the table, so every other method depends on it. InsertCommunities merges into a matching
 * row, and the two readers map rows through ToList. On any exception, a reader returns an empty
 * collection and an insert is dropped.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using SQLite.Net;
using ZalviVex.Classes;
using ZalviVex.SQLite.Tables;
using Xamarin.Forms;

namespace ZalviVex.SQLite
{
    /// <summary>
    /// Owns one SQLite connection to CommunitiesTableDB.db3, the cache of my pages and groups;
    /// dispose each instance so the connection is closed.
    /// </summary>
    public class CommunitiesFunction : IDisposable
    {
        private SQLiteConnection Connection;

        public void Dispose()
        {
            Connection.Dispose();
        }

        public CommunitiesFunction()
        {
            var sqliteConnection = DependencyService.Get<SQLiteData>().GetConnectionString();
            Connection = new SQLiteConnection(sqliteConnection.Platform, System.IO.Path.Combine(sqliteConnection.DirectoriDB, "CommunitiesTableDB.db3"));
            // sqlite-net creates the table only if it is absent, so reopening keeps rows cached by
            // earlier runs.
            Connection.CreateTable<CommunitiesDB>();
        }

        /// <summary>
        /// Adds the row, or updates the stored one with the same id and type; a row without a
        /// picture or url (as the update pages send) keeps the stored ones.
        /// </summary>
        public void InsertCommunities(CommunitiesDB row)
        {
            try
            {
                // Uniqueness is by the pair of id and type, so the same id can be stored once as a
                // page and once as a group.
                var stored = Connection.Query<CommunitiesDB>("SELECT * FROM CommunitiesDB WHERE CommunityID = ? AND CommunityType = ?", row.CommunityID, row.CommunityType).FirstOrDefault();
                if (stored == null)
                {
                    Connection.Insert(row);
                }
                else
                {
                    // Update locates the row by its primary key, so the stored AutoID must be
                    // copied into the incoming row first.
                    row.AutoID = stored.AutoID;
                    // Only null falls back: a stored "a.png" survives an incoming null, but an
                    // incoming empty string overwrites it.
                    row.CommunityPicture = row.CommunityPicture ?? stored.CommunityPicture;
                    row.CommunityUrl = row.CommunityUrl ?? stored.CommunityUrl;
                    Connection.Update(row);
                }
            }
            catch (Exception e)
            {
                e.ToString();
            }
        }

        public ObservableCollection<Communities> GetGroupsCacheList()
        {
            try
            {
                // Only rows typed exactly "Groups" are returned; pages stay in the table but are
                // never read here.
                return ToList(Connection.Query<CommunitiesDB>("SELECT * FROM CommunitiesDB WHERE CommunityType = ?", "Groups"));
            }
            catch (Exception e)
            {
                e.ToString();
                return new ObservableCollection<Communities>();
            }
        }

        /// <summary>
        /// The stored groups whose name holds the text.
        /// </summary>
        public ObservableCollection<Communities> GetGroupSearchList(string text)
        {
            try
            {
                // The text is bound as a parameter, so quotes are harmless, but % or _ in it still
                // act as wildcards; a null text yields "%%" and matches every named group.
                return ToList(Connection.Query<CommunitiesDB>("SELECT * FROM CommunitiesDB WHERE CommunityType = ? AND CommunityName LIKE ?", "Groups", "%" + text + "%"));
            }
            catch (Exception e)
            {
                e.ToString();
                return new ObservableCollection<Communities>();
            }
        }

        private static ObservableCollection<Communities> ToList(System.Collections.Generic.IEnumerable<CommunitiesDB> rows)
        {
            // The stored picture fills both ImageUrlString and CommunityPicture; the stored url is
            // not carried over.
            return new ObservableCollection<Communities>(rows.Select(a => new Communities
            {
                CommunityID = a.CommunityID,
                CommunityName = a.CommunityName,
                CommunityType = a.CommunityType,
                CommunityTypeLabel = a.CommunityTypeLabel,
                CommunityTypeID = a.CommunityTypeID,
                ImageUrlString = a.CommunityPicture,
                CommunityPicture = a.CommunityPicture,
            }));
        }
    }
}
