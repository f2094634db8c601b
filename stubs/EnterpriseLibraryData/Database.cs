// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data (Enterprise Library Data is not served):
// only the members the DAOs call. Commands are stored procedure calls handed on to MySqlConnector.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// Builds the Database of a connection string named in the configuration file.
    /// </summary>
    public static class DatabaseFactory
    {
        public static Database CreateDatabase(string name)
        {
            ConnectionStringSettings objSettings = ConfigurationManager.ConnectionStrings[name];
            if (objSettings == null)
                throw new InvalidOperationException("The connection string \"" + name + "\" is not in the configuration file.");
            return new Database(objSettings.ConnectionString);
        }
    }

    /// <summary>
    /// Creates stored procedure commands and runs each on a connection of its own.
    /// </summary>
    public class Database
    {
        private readonly string m_connectionString;

        public Database(string connectionString)
        {
            m_connectionString = connectionString;
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return new MySqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter objParameter = command.CreateParameter();
            objParameter.ParameterName = name;
            objParameter.DbType = dbType;
            objParameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(objParameter);
        }

        /// <summary>
        /// The connection closes with the reader.
        /// </summary>
        public IDataReader ExecuteReader(DbCommand command)
        {
            MySqlConnection objConnection = Open(command);
            try
            {
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                objConnection.Dispose();
                throw;
            }
        }

        public object ExecuteScalar(DbCommand command)
        {
            using (Open(command))
            {
                return command.ExecuteScalar();
            }
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dsTablas = new DataSet();
            using (Open(command))
            {
                new MySqlDataAdapter((MySqlCommand)command).Fill(dsTablas);
            }
            return dsTablas;
        }

        private MySqlConnection Open(DbCommand command)
        {
            MySqlConnection objConnection = new MySqlConnection(m_connectionString);
            objConnection.Open();
            command.Connection = objConnection;
            return objConnection;
        }
    }
}
