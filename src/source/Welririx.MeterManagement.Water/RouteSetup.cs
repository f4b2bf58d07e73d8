/*
 * Keeps one route sequence setup in a RouteSetup table of an SQLite file found under the web
 * application's root. LoadRouteSetup reads the first row into the four properties, AddRouteSetup
 * inserts a row and keeps the key SQLite gives it, and UpdateRouteSetup rewrites the row whose key
 * matches RouteSetupKey. Each call goes through Execute, which opens a new connection, creates the
 * table if it is missing and binds the current property values as parameters. The option is stored
 * as its one character, 'U' or 'R', in a text column.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;
using Welririx.Core;

namespace Welririx.MeterManagement.Water
{
    /// <summary>
    /// The route setup, kept in the RouteSetup table of App_Data/Water.db under the site's root.
    /// </summary>
    public class RouteSetup : IRouteSetup
    {
        public Int64 RouteSetupKey { get; private set; }
        public Int32 StartSequenceNumber { get; set; }
        public Int32 SequenceNumberInterval { get; set; }
        public UpdSeqNumbersInRoute UpdateSequenceNumberOption { get; set; }

        public Result LoadRouteSetup()
        {
            // The reads below rely on the column order from the CREATE TABLE in Execute: key,
            // start, interval, option; only the first row returned is used.
            using (SqliteDataReader reader = Execute("SELECT * FROM RouteSetup"))
            {
                // A table that Execute has only just created is empty, so the properties keep
                // their current values and the caller gets NoDataFound.
                if (!reader.Read())
                {
                    return Result.NoDataFound;
                }
                RouteSetupKey = reader.GetInt64(0);
                StartSequenceNumber = reader.GetInt32(1);
                SequenceNumberInterval = reader.GetInt32(2);
                // The stored text's first character is cast back to the enum, so "R" gives 'R',
                // which is Renumber; a character that matches no member gives an undefined enum
                // value rather than an error.
                UpdateSequenceNumberOption = (UpdSeqNumbersInRoute)reader.GetString(3)[0];
            }
            return Result.Success;
        }

        public Result AddRouteSetup()
        {
            // Passing NULL for the INTEGER PRIMARY KEY column makes SQLite assign the rowid, and
            // last_insert_rowid() returns it so later updates can find the row; each call adds
            // another row.
            using (SqliteDataReader reader = Execute("INSERT INTO RouteSetup VALUES (NULL, @Start, @Interval, @Option); SELECT last_insert_rowid()"))
            {
                reader.Read();
                RouteSetupKey = reader.GetInt64(0);
            }
            return Result.Success;
        }

        public Result UpdateRouteSetup()
        {
            // Only the row whose key equals RouteSetupKey changes, so Load or Add must run first;
            // when no row matches, Success is still returned. Dispose closes the connection.
            Execute("UPDATE RouteSetup SET StartSequenceNumber = @Start, SequenceNumberInterval = @Interval, UpdateSequenceNumberOption = @Option WHERE RouteSetupKey = @Key").Dispose();
            return Result.Success;
        }

        /// <summary>
        /// Runs the sql with this setup's values as parameters, creating the table when missing.
        /// </summary>
        private SqliteDataReader Execute(string sql)
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "Water.db"));
            connection.Open();
            // Prepending the CREATE lets every command work on a new, empty database file; once
            // the table exists, IF NOT EXISTS leaves it alone.
            SqliteCommand command = new SqliteCommand("CREATE TABLE IF NOT EXISTS RouteSetup (RouteSetupKey INTEGER PRIMARY KEY, StartSequenceNumber INTEGER, SequenceNumberInterval INTEGER, UpdateSequenceNumberOption TEXT); " + sql, connection);
            // All four parameters are bound every time, even when the sql does not use them; @Key
            // is 0 until Load or Add sets it.
            command.Parameters.AddWithValue("@Key", RouteSetupKey);
            command.Parameters.AddWithValue("@Start", StartSequenceNumber);
            command.Parameters.AddWithValue("@Interval", SequenceNumberInterval);
            command.Parameters.AddWithValue("@Option", ((char)UpdateSequenceNumberOption).ToString());
            // With CloseConnection, disposing the reader also closes the connection, so each
            // caller must dispose what this returns.
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }
    }
}
