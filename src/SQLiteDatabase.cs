using System.Data;
using System.Data.SQLite;

namespace SceneryProfiler
{
    /// <summary>
    /// Runs queries on the program's database, each on a connection of its own.
    /// </summary>
    public class SQLiteDatabase
    {
        private readonly string connectionString;

        public SQLiteDatabase(string path)
        {
            connectionString = string.Format("Data Source={0};Version=3;Password={1};", path, Global.dbPassword);
        }

        /// <summary>
        /// The reader owns its open connection, which closes when the reader is disposed.
        /// </summary>
        public SQLiteDataReader GetDataReader(string sql)
        {
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            connection.Open();
            using (SQLiteCommand command = new SQLiteCommand(sql, connection))
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
        }

        public int ExecuteNonQuery(SQLiteCommand command)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }
    }
}
