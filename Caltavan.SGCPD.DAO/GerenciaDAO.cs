/*
 * Maps Gerencia records to and from stored procedures through the DataBase member inherited from
 * BaseDAO. Each public method opens one stored-procedure command, binds its input parameters, runs
 * it and disposes the command and reader before returning, and no state is kept between calls. The
 * list read and the single-row read share the same column mapping, turning DBNull into 0 or
 * String.Empty. Insert, update and delete all hand back whatever scalar the procedure selects,
 * converted to Int32.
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
    public class GerenciaDAO : BaseDAO 
    {
        #region "Listar"

        /// <summary>
        /// Método que recupera todos las Gerencia
        /// </summary>
        /// <returns>colección de Gerencia</returns>
        public Collection<Gerencia> ListarGerencia()
        {
            // ReadListItems replaces this empty collection, so the caller gets a fresh collection
            // that is empty, never null, when the procedure yields no rows.
            Collection<Gerencia> ListaGerencia = new Collection<Gerencia>();
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ListarGerencia"))
            {            
                // The nested using blocks dispose the reader before the command, so all reading
                // must finish inside this block; the returned collection holds plain objects and
                // outlives both.
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    ListaGerencia = this.ReadListItems(reader);
                }  
            }
            return ListaGerencia;
        }

        private Collection<Gerencia> ReadListItems(IDataReader reader)
        { 
          Collection<Gerencia> ListaGerencia = new Collection<Gerencia>();
            while (reader.Read())
            {
                Gerencia  objGerencia = new Gerencia();
                // Convert.ToInt32 accepts whatever numeric type the provider returns, e.g. a
                // decimal 7 becomes 7; DBNull maps to 0.
                objGerencia.IdGerencia = Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]);
                // The direct cast requires the column to come back as a string, otherwise it
                // throws InvalidCastException; DBNull maps to String.Empty.
                objGerencia.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (String)(reader["Descripcion"]);
                ListaGerencia.Add(objGerencia);
            }
            return ListaGerencia;
        }
        #endregion
        #region "Consultar"
         /// <summary>
        /// Método que recupera una Gerencia a partir de su Id
        /// </summary>
        /// <param name="IdGerencia">Id de la Gerencia</param>
        /// <returns>La entidad Gerencia</returns>
        public Gerencia TraerGerencia(Int32 IdGerencia)
        {
            Gerencia objGerencia = null;
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_TraerGerencia"))
            {
                DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, IdGerencia );
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    objGerencia = this.ReadItem(reader);
                }
            }
            return objGerencia;
        }

        private Gerencia ReadItem(IDataReader reader)
        {
            Gerencia objGerencia = new Gerencia ();
            // Every row overwrites the same object, so with several rows the last one wins; with
            // no rows the caller gets IdGerencia 0 and a null Descripcion, not String.Empty,
            // because the defaults are never touched.
            while (reader.Read())
            {
                objGerencia.IdGerencia = Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]);
                objGerencia.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (String)(reader["Descripcion"]);
             }
            return objGerencia;
        }
        #endregion
        #region "Insertar, actualizar, eliminar"
        /// <summary>
        /// Método que inserta una Gerencia
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 InsertarGerencia(Gerencia objGerencia)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_InsertarGerencia"))
            {
                DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, objGerencia.IdGerencia);
                DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objGerencia.Descripcion);
                // ExecuteScalar yields the first column of the first row the procedure returns; if
                // there is no row the null converts to 0, while a DBNull value makes
                // Convert.ToInt32 throw InvalidCastException.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

          /// <summary>
        /// Método que Actualiza una Gerencia
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 ActualizarGerencia(Gerencia objGerencia)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ActualizarGerencia"))
            {
                DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, objGerencia.IdGerencia);
                DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objGerencia.Descripcion);
                
                // The result is converted as in InsertarGerencia, so a procedure returning no rows
                // gives 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }
       
         /// <summary>
        /// Método que eliminar una Gerencia
        /// </summary>
        public Int32 EliminarGerencia(Int32 IdGerencia)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_EliminarGerencia"))
            {
                DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, IdGerencia);
                // Only the id is sent, and the result follows the same scalar conversion as the
                // other write methods.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }
        #endregion

    }
}
