/*
 * Opens a connection to DataFile for each query, runs one SQL text on it with the given
 * parameters, and disposes the connection and command before returning. Open builds the schema on
 * the first call that finds no file, so DataFile must be set before any DAL method runs.
 */
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace SystemHelpLibrary
{
    /// <summary>
    /// Runs SQL on the course's local database. Each call opens its own connection to DataFile.
    /// </summary>
    public static class SqliteHelper
    {
        /// <summary>
        /// The course's database file; one that does not exist yet is made from Schema.sql.
        /// </summary>
        public static string DataFile { get; set; } = "FENVEVIO.db";

        internal static SQLiteConnection Open()
        {
            // The check must come before conn.Open, because opening creates an empty file, and
            // every later check would then see an existing database.
            bool isNew = !File.Exists(DataFile);
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + DataFile);
            conn.Open();
            if (isNew)
            {
                // Schema.sql must be embedded under exactly that resource name. Otherwise
                // GetManifestResourceStream returns null and the StreamReader throws.
                using (StreamReader reader = new StreamReader(typeof(SqliteHelper).Assembly.GetManifestResourceStream("Schema.sql")))
                using (SQLiteCommand cmd = new SQLiteCommand(reader.ReadToEnd(), conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            return conn;
        }

        private static SQLiteCommand Command(SQLiteConnection conn, string sql, SQLiteParameter[] parameters)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddRange(parameters);
            return cmd;
        }

        public static int ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, parameters))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public static object ExecuteScalar(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, parameters))
            {
                return cmd.ExecuteScalar();
            }
        }

        public static DataTable ExecuteDataSet(string sql, params SQLiteParameter[] parameters)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, sql, parameters))
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
            {
                // The adapter fills the whole table before the connection closes, so the returned
                // DataTable stays usable after disposal.
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }
    }
}
