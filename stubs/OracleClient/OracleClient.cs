// Stand-in for System.Data.OracleClient (not served, and no Oracle runs here): the classes TramiteDAO
// calls, handing its SQL unchanged to a SQLite file (Microsoft.Data.Sqlite) that holds the workflow tables.
using System;
using System.Data;
using Microsoft.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleConnection : IDisposable
    {
        internal readonly SqliteConnection Connection;

        public OracleConnection(string connectionString)
        {
            Connection = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Close()
        {
            Connection.Close();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public sealed class OracleCommand : IDisposable
    {
        internal readonly SqliteCommand Command;

        public OracleCommand(string commandText, OracleConnection connection)
        {
            Command = new SqliteCommand(commandText, connection.Connection);
        }

        /// <summary>
        /// Names without a prefix bind the :name placeholders of the SQL.
        /// </summary>
        public SqliteParameterCollection Parameters
        {
            get { return Command.Parameters; }
        }

        public object ExecuteOracleScalar()
        {
            return Command.ExecuteScalar();
        }

        public void Dispose()
        {
            Command.Dispose();
        }
    }

    public sealed class OracleDataAdapter
    {
        private readonly OracleCommand m_command;

        public OracleDataAdapter(OracleCommand selectCommand)
        {
            m_command = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            using (SqliteDataReader reader = m_command.Command.ExecuteReader())
            {
                dataTable.Load(reader);
            }
            return dataTable.Rows.Count;
        }
    }
}
