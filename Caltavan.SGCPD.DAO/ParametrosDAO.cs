/*
 * Reads and writes Parametros rows through stored procedures on the DataBase member inherited from
 * BaseDAO, with one command per call and no state kept. The list read and the single-row read
 * share one five-column mapping that turns DBNull into 0, String.Empty or false, and insert and
 * update send all five properties back. Every write returns the scalar the procedure selects,
 * converted to Int32. TraerParametros never returns null: a missing Id shows up as an object whose
 * Id is 0.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.OracleClient;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.DAO
{
    public class ParametrosDAO : BaseDAO 
    {
        #region "Listar"

        /// <summary>
        /// Método que recupera todos las Parametros
        /// </summary>
        /// <returns>colección de Parametros</returns>
        public Collection<Parametros> ListarParametros()
        {
            // ReadListItems replaces this collection, so the result is empty, never null, when no
            // rows come back.
            Collection<Parametros> ListaParametros = new Collection<Parametros>();
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ListarParametros"))
            {            
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    ListaParametros = this.ReadListItems(reader);
                }  
            }
            return ListaParametros;
        }

        private Collection<Parametros> ReadListItems(IDataReader reader)
        { 
          Collection<Parametros> ListaParametros = new Collection<Parametros>();
            while (reader.Read())
            {
                Parametros  objParametros = new Parametros();
                // Convert.ToInt32 accepts any numeric column type; DBNull maps to 0.
                objParametros.Id = Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]);
                // The direct string cast throws InvalidCastException if the column is not text;
                // DBNull maps to String.Empty, as for Descripcion and Grupo.
                objParametros.Valor = Convert.IsDBNull(reader["Valor"]) ? String.Empty : (String)(reader["Valor"]);
                objParametros.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (String)(reader["Descripcion"]);
                objParametros.Grupo = Convert.IsDBNull(reader["Grupo"]) ? String.Empty : (String)(reader["Grupo"]);
                // The unboxing cast succeeds only when the provider returns a Boolean, so a
                // numeric or string column throws InvalidCastException, unlike the Convert.ToInt32
                // used for Id; DBNull becomes false.
                objParametros.Habilitado = Convert.IsDBNull(reader["Habilitado"]) ? false : (Boolean)(reader["Habilitado"]);
                ListaParametros.Add(objParametros);
            }
            return ListaParametros;
        }
        #endregion
        #region "Consultar"
         /// <summary>
        /// Método que recupera una Parametros a partir de su Id
        /// </summary>
        /// <param name="Id">Id de la Parametros</param>
        /// <returns>La entidad Parametros</returns>
        public Parametros TraerParametros(Int32 Id)
        {
            // ReadItem always returns an object, so this null is always overwritten.
            Parametros objParametros = null;
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_TraerParametros"))
            {
                DataBase.AddInParameter(cmd, "@pId", DbType.Int32, Id );
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    objParametros = this.ReadItem(reader);
                }
            }
            return objParametros;
        }

        private Parametros ReadItem(IDataReader reader)
        {
            Parametros objParametros = new Parametros ();
            // Each row overwrites the same object, so the last row wins; with no rows the caller
            // gets Id 0, null Valor, Descripcion and Grupo, and Habilitado false.
            while (reader.Read())
            {
                objParametros.Id = Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]);
                objParametros.Valor = Convert.IsDBNull(reader["Valor"]) ? String.Empty : (String)(reader["Valor"]);
                objParametros.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (String)(reader["Descripcion"]);
                objParametros.Grupo = Convert.IsDBNull(reader["Grupo"]) ? String.Empty : (String)(reader["Grupo"]);
                objParametros.Habilitado = Convert.IsDBNull(reader["Habilitado"]) ? false : (Boolean)(reader["Habilitado"]);
             }
            return objParametros;
        }
        #endregion
        #region "Insertar, actualizar, eliminar"
        /// <summary>
        /// Método que inserta un Parametros
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 InsertarParametros(Parametros objParametros)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_InsertarParametros"))
            {
                // All five properties are bound, including Id, so the caller supplies the Id even
                // for a new row.
                DataBase.AddInParameter(cmd, "@pId", DbType.Int32, objParametros.Id);
                DataBase.AddInParameter(cmd, "@pValor", DbType.String, objParametros.Valor);
                DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objParametros.Descripcion);
                DataBase.AddInParameter(cmd, "@pGrupo", DbType.String, objParametros.Grupo);
                // DbType.Boolean declares the parameter type to the provider; how the flag is
                // stored is left to the provider and the procedure.
                DataBase.AddInParameter(cmd, "@pHabilitado", DbType.Boolean, objParametros.Habilitado);

                // ExecuteScalar gives the first column of the first row; no row converts to 0, and
                // a DBNull value throws InvalidCastException.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

         /// <summary>
        /// Método que Actualiza un Parametros
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 ActualizarParametros(Parametros objParametros)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ActualizarParametros"))
            {
                // The same five values as on insert are sent, so any property left unset on a
                // hand-built object goes as its default, such as null strings or false.
                DataBase.AddInParameter(cmd, "@pId", DbType.Int32, objParametros.Id);
                DataBase.AddInParameter(cmd, "@pValor", DbType.String, objParametros.Valor);
                DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objParametros.Descripcion);
                DataBase.AddInParameter(cmd, "@pGrupo", DbType.String, objParametros.Grupo);
                DataBase.AddInParameter(cmd, "@pHabilitado", DbType.Boolean, objParametros.Habilitado);
                // Converted as in InsertarParametros.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }
       
         /// <summary>
        /// Método que eliminar un Parametros
        /// </summary>
        public Int32 EliminarParametros(Int32 Id)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_EliminarParametros"))
            {
                // Only the Id is sent.
                DataBase.AddInParameter(cmd, "@pId", DbType.Int32, Id);
                // Follows the same scalar conversion as the other write methods.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }
        #endregion

    }
}
