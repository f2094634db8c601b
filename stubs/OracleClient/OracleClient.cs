// Stand-in for System.Data.OracleClient (not served, and no Oracle runs here): the classes TramiteDAO
// calls, handing its SQL unchanged to a SQLite file (Microsoft.Data.Sqlite) that holds the workflow tables.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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

        /// <summary>
        /// Opens the SQLite file and registers the workflow database's SQL functions on it.
        /// </summary>
        public void Open()
        {
            Connection.Open();
            WorkflowFunctions.Register(Connection);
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

        /// <summary>
        /// Adds the rows to the table; each column takes the type of its first non-null value (text when
        /// it has none), as a SQLite result column has no type of its own.
        /// </summary>
        public int Fill(DataTable dataTable)
        {
            List<object[]> filas = new List<object[]>();
            using (SqliteDataReader reader = m_command.Command.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] valores = new object[reader.FieldCount];
                    reader.GetValues(valores);
                    filas.Add(valores);
                }
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    object muestra = filas.Select(f => f[i]).FirstOrDefault(v => !(v is DBNull));
                    dataTable.Columns.Add(reader.GetName(i), muestra == null ? typeof(string) : muestra.GetType());
                }
            }
            foreach (object[] valores in filas)
            {
                dataTable.Rows.Add(valores);
            }
            return filas.Count;
        }
    }
}
