// Stand-in for SQL Server CE: hands on to SQLite (Mono.Data.Sqlite). The phone's backslash path in
// Data Source becomes the host path; the database must exist, as with SQL Server CE.
using System;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection
    {
        internal SqliteConnection Connection;

        /// <summary>
        /// Only the Data Source part is taken, the last one if there are several. Every other
        /// setting, such as a password, is ignored in this stub, whereas SQL Server CE applies such
        /// settings when it opens the database.
        /// </summary>
        public SqlCeConnection(string connectionString)
        {
            string path = string.Empty;
            foreach (string part in connectionString.Split(';'))
                if (part.Trim().StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
                    path = part.Trim().Substring("Data Source=".Length).Replace('\\', '/');
            Connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True");
        }

        public void Open()
        {
            Connection.Open();
        }
    }

    public class SqlCeCommand : IDisposable
    {
        private SqliteCommand command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Connection);
            Parameters = new SqlCeParameterCollection(command);
        }

        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeDataReader ExecuteReader()
        {
            return new SqlCeDataReader(command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return command.ExecuteNonQuery();
        }

        public void Dispose()
        {
            command.Dispose();
        }
    }

    public class SqlCeParameterCollection
    {
        private SqliteCommand command;

        internal SqlCeParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.AddWithValue(parameterName, value);
        }
    }

    public class SqlCeDataReader : IDisposable
    {
        private SqliteDataReader reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public string GetString(int ordinal)
        {
            return reader.GetString(ordinal);
        }

        public bool GetBoolean(int ordinal)
        {
            return reader.GetBoolean(ordinal);
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
