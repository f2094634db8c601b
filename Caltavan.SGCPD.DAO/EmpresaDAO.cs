/*
 * Reads and writes Empresa rows through stored procedures, using the DataBase object inherited
 * from BaseDAO. Each method builds one command, adds its input parameters, runs it and disposes it
 * before returning. ListarEmpresa and TraerEmpresa both turn rows into entities with ReadItem, so
 * both procedures must return the four columns it reads. The insert, update and delete methods
 * each return the single value the procedure selects, not a count measured by the provider.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using System.Collections.ObjectModel;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.DAO
{
    public class EmpresaDAO : BaseDAO
    {
        #region "Listar"

        /// <summary>
        /// Método que recupera todas las Empresas
        /// </summary>
        /// <returns>colección de Empresa</returns>
        public Collection<Empresa> ListarEmpresa()
        {
            // Created before the query runs, so a procedure that yields no rows gives an empty
            // collection, not null.
            Collection<Empresa> ListaEmpresa = new Collection<Empresa>();
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ListarEmpresa"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        ListaEmpresa.Add(this.ReadItem(reader));
                    }
                }
            }
            return ListaEmpresa;
        }

        /// <summary>
        /// Maps the current row to a new Empresa and turns DBNull into 0, an empty string or false.
        /// IdEmpresa goes through Convert.ToInt32 and so accepts any numeric column type. Razon,
        /// Estado and Alias are cast directly and throw InvalidCastException if the column holds
        /// another type. A column missing from the result makes the indexer throw.
        /// </summary>
        private Empresa ReadItem(IDataReader reader)
        {
            Empresa objEmpresa = new Empresa();
            objEmpresa.IdEmpresa = Convert.IsDBNull(reader["IdEmpresa"]) ? 0 : Convert.ToInt32(reader["IdEmpresa"]);
            objEmpresa.Razon = Convert.IsDBNull(reader["Razon"]) ? String.Empty : (String)(reader["Razon"]);
            objEmpresa.Estado = Convert.IsDBNull(reader["Estado"]) ? false : (Boolean)(reader["Estado"]);
            objEmpresa.Alias = Convert.IsDBNull(reader["Alias"]) ? String.Empty : (String)(reader["Alias"]);
            return objEmpresa;
        }
        #endregion
        #region "Consultar"
        /// <summary>
        /// Método que recupera una Empresa a partir de su Id
        /// </summary>
        /// <param name="IdEmpresa">Id de la Empresa</param>
        /// <returns>La entidad Empresa; con IdEmpresa 0 si no existe</returns>
        public Empresa TraerEmpresa(Int32 IdEmpresa)
        {
            // Starts as an unfilled Empresa, which is what the caller gets when no row matches; if
            // several rows came back, the loop would keep the last.
            Empresa objEmpresa = new Empresa();
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_TraerEmpresa"))
            {
                DataBase.AddInParameter(cmd, "@pIdEmpresa", DbType.Int32, IdEmpresa);
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        objEmpresa = this.ReadItem(reader);
                    }
                }
            }
            return objEmpresa;
        }
        #endregion
        #region "Insertar, actualizar, eliminar"
        /// <summary>
        /// Método que inserta una Empresa
        /// </summary>
        /// <returns>Id de la nueva Empresa</returns>
        public Int32 InsertarEmpresa(Empresa objEmpresa)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_InsertarEmpresa"))
            {
                DataBase.AddInParameter(cmd, "@pRazon", DbType.String, objEmpresa.Razon);
                DataBase.AddInParameter(cmd, "@pEstado", DbType.Boolean, objEmpresa.Estado);
                DataBase.AddInParameter(cmd, "@pAlias", DbType.String, objEmpresa.Alias);
                // IdEmpresa is not sent, so the new id is the first column of the first row the
                // procedure selects. Convert.ToInt32 turns a null result, from no rows, into 0 and
                // throws on DBNull.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

        /// <summary>
        /// Método que actualiza una Empresa
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 ActualizarEmpresa(Empresa objEmpresa)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ActualizarEmpresa"))
            {
                DataBase.AddInParameter(cmd, "@pIdEmpresa", DbType.Int32, objEmpresa.IdEmpresa);
                DataBase.AddInParameter(cmd, "@pRazon", DbType.String, objEmpresa.Razon);
                DataBase.AddInParameter(cmd, "@pEstado", DbType.Boolean, objEmpresa.Estado);
                DataBase.AddInParameter(cmd, "@pAlias", DbType.String, objEmpresa.Alias);
                // The count is whatever the procedure selects, not the provider's affected-row
                // count, so it is 0 only when the procedure reports 0 or returns no rows.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

        /// <summary>
        /// Método que elimina una Empresa
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 EliminarEmpresa(Int32 IdEmpresa)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_EliminarEmpresa"))
            {
                DataBase.AddInParameter(cmd, "@pIdEmpresa", DbType.Int32, IdEmpresa);
                // As in ActualizarEmpresa, the number returned is the procedure's selected value,
                // converted the same way as in InsertarEmpresa.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }
        #endregion
    }
}
