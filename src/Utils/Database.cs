using System;
using System.IO;
using SQLite;
using SPAJMobile.Utils.Tables;

namespace SPAJMobile.Utils
{
    /// <summary>
    /// The app's SQLite file in the personal folder. Every instance opens the same file and makes
    /// sure the tables the app uses exist.
    /// </summary>
    public class Database
    {
        public SQLiteConnection Connection { get; }

        public Database()
        {
            string folder = Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
            Connection = new SQLiteConnection(Path.Combine(folder, "SPAJMobile.db3"));
            Connection.CreateTable<TableDaftar>();
            Connection.CreateTable<TableStaterKit>();
            Connection.CreateTable<TableStaterkitSPAJTambahan>();
            Connection.CreateTable<TableSPAJTambahan>();
            Connection.CreateTable<PenerimaManfaat>();
            Connection.CreateTable<TableMaster>();
            Connection.CreateTable<Users>();
        }
    }
}
