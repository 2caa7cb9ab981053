/*
 * Keeps a fixed set of seventeen categories, stores them in a local SQLite database file and reads
 * them back as an id-to-name map. The constructor opens the connection through the platform
 * service resolved from DependencyService and ensures the table exists. The insert method stores
 * whatever collection it is given, so filling the static list with AddIemsCatigorieses before
 * inserting puts the built-in set on disk. Dispose closes the connection, after which the instance
 * cannot query.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SQLite.Net;
using ZalviVex.SQLite.Tables;
using Xamarin.Forms;

namespace ZalviVex.SQLite
{

  public class CatigoriesFunction : IDisposable
    {
        private SQLiteConnection Connection;

        public void Dispose()
        {
            Connection.Dispose();
        }

        public CatigoriesFunction()
        {
            var sqliteConnection = DependencyService.Get<SQLiteData>().GetConnectionString();
            // The file name is fixed, so every instance opens the same database file in the
            // directory supplied by the platform service.
            Connection = new SQLiteConnection(sqliteConnection.Platform, System.IO.Path.Combine(sqliteConnection.DirectoriDB, "CatigoriesTableDB.db3"));
            // CreateTable creates the table only when it is missing and keeps existing rows, so
            // building a new instance each time is harmless.
            Connection.CreateTable<CatigoriesDB>();
        }

        /// <summary>
        /// Static, so shared by every instance: each call to AddIemsCatigorieses refills it with
        /// the seventeen entries.
        /// </summary>
        public static ObservableCollection<Catigories> ListLValuesCat = new ObservableCollection<Catigories>();

        public ObservableCollection<Catigories> AddIemsCatigorieses()
        {

            try
            {
                // Clearing first keeps repeated calls at seventeen entries instead of appending
                // duplicates; because the collection is static and observable, anything bound to
                // it sees the clear followed by the adds.
                ListLValuesCat.Clear();
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "1" ,Name_Catigories = "Other" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "2" ,Name_Catigories = "Cars and Vehicles" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "3" ,Name_Catigories = "Comedy" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "4" ,Name_Catigories = "Economics and Trade" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "5" ,Name_Catigories = "Education" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "6" ,Name_Catigories = "Entertainment" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "7" ,Name_Catigories = "Movies & Animation" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "8" ,Name_Catigories = "Gaming" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "9" ,Name_Catigories = "History and Facts" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "10",Name_Catigories = "Live Style" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "11",Name_Catigories = "Natural" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "12",Name_Catigories = "News and Politics" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "13",Name_Catigories = "People and Nations" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "14",Name_Catigories = "Places and Regions" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "15",Name_Catigories = "Science and Technology" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "16",Name_Catigories = "Sport" });
                ListLValuesCat.Add(new Catigories(){ Id_Catigories = "17",Name_Catigories = "Travel and Events" });

                return ListLValuesCat;

            }
            catch (Exception e)
            {
                // The exception is discarded and the collection is returned in whatever state it
                // reached when the failure happened.
                e.ToString();
                return ListLValuesCat;
            }
           
        }

        public void Insert_Catigories_Credentials(ObservableCollection<Catigories> List_Data)
        {
            try
            {
                foreach (var item in List_Data)
                {
                    // Rows are matched by name only, so inserting the same list twice adds
                    // nothing, while an entry with a new name is inserted even if its id is
                    // already stored.
                    var storedCategory = Connection.Table<CatigoriesDB>().FirstOrDefault(a => a.Catigories_Name == item.Name_Catigories);

                    if (storedCategory == null)
                    {

                        CatigoriesDB data = new CatigoriesDB()
                        {
                            Catigories_Id =  item.Id_Catigories,
                            Catigories_Name = item.Name_Catigories,

                        };
                        Connection.Insert(data);
                    }
                }
            }
            catch (Exception e)
            {
                // A failure ends the loop early, and rows inserted before it stay in the table
                // because no transaction wraps the loop.
                e.ToString();
            }
        }

        public Dictionary<string,string> Get_CatigoriesList_Credentials()
        {
            try
            {
                Dictionary<string,string> list = new Dictionary<string, string>();

                var rows = Connection.Table<CatigoriesDB>();
                if (rows != null)
                {
                    // Dictionary.Add throws on a repeated key, so two rows sharing a Catigories_Id
                    // end here in the catch; after one insert of the built-in list the map runs
                    // from "1" to "Other" through "17" to "Travel and Events".
                    foreach (var data in rows.ToList()) list.Add(data.Catigories_Id,data.Catigories_Name);
                }

                return list;

            }
            catch (Exception e)
            {
                e.ToString();
                // Null signals a failure, which callers must tell apart from the empty dictionary
                // returned for an empty table.
                return null;
            }
        }

    }
}
