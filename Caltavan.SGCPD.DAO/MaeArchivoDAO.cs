/*
 * Reads and writes MaeArchivo rows through stored procedures on the DataBase member inherited from
 * BaseDAO, following the same open, bind, run and dispose pattern for every call, with no state
 * kept between them. Reads map six columns, where the Usuario and Gerencia text arrive alongside
 * their ids, and turn DBNull into 0 or String.Empty. Writes send only IdArchivo, Descripcion,
 * IdUsuario and IdGerencia, so the display text fields are not saved. ListarMaeArchivo2 skips the
 * mapping and hands back the raw result sets as a DataSet.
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
    public class MaeArchivoDAO : BaseDAO
    {
        #region "Listar"
        /// <summary>
        /// Método que recupera todos los Maestro de Archivos Virtual
        /// </summary>
        /// <returns>colección de MaeArchivo</returns>
        public Collection<MaeArchivo> ListarMaeArchivo()
        {
            // ReadListItems replaces this collection, so the result is empty, never null, when no
            // rows come back.
            Collection<MaeArchivo> ListaMaeArchivo = new Collection<MaeArchivo>();
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ListarMaeArchivo"))
            {            
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    ListaMaeArchivo = this.ReadListItems(reader);
                }  
            }
            return ListaMaeArchivo;
        }

        public DataSet ListarMaeArchivo2()
        {
            // This DataSet is discarded and replaced by the ExecuteDataSet result, which holds one
            // table per result set the procedure returns; nothing is mapped to MaeArchivo, so
            // callers read columns by name.
            DataSet dsTablas = new DataSet();

            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ListarMaeArchivo2"))
            {
                dsTablas = DataBase.ExecuteDataSet(cmd);
            }

            return dsTablas;

        }


        private Collection<MaeArchivo> ReadListItems(IDataReader reader)
        { 
          Collection<MaeArchivo> ListaMaeArchivo = new Collection<MaeArchivo>();
            while (reader.Read())
            {
                MaeArchivo  objMaeArchivo= new MaeArchivo();
                // Every column is looked up by name, so the procedure's result must include all
                // six names or the lookup fails; ids go through Convert.ToInt32 and texts through
                // a direct string cast, which throws on a non-string value.
                objMaeArchivo.IdArchivo = Convert.IsDBNull(reader["IdArchivo"]) ? 0 : Convert.ToInt32(reader["IdArchivo"]);
                objMaeArchivo.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (String)(reader["Descripcion"]);
                objMaeArchivo.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                objMaeArchivo.Usuario = Convert.IsDBNull(reader["Usuario"]) ? String.Empty : (String)(reader["Usuario"]);
                objMaeArchivo.IdGerencia = Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]);
                objMaeArchivo.Gerencia = Convert.IsDBNull(reader["Gerencia"]) ? String.Empty : (String)(reader["Gerencia"]);
                ListaMaeArchivo.Add(objMaeArchivo);
            }
            return ListaMaeArchivo;
        }
        #endregion
        #region "Consultar"
        /// <summary>
        /// Método que recupera un MaeArchivo a partir de su Id
        /// </summary>
        /// <param name="IdArchivo">Id de un MaeArchivo</param>
        /// <returns>MaeArchivo</returns>
        public MaeArchivo TraerMaeArchivo(Int32 IdArchivo)
        {
            // ReadItem always returns an object, so this null is always overwritten.
            MaeArchivo objMaeArchivo = null;
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_TraerMaeArchivo"))
            {
                DataBase.AddInParameter(cmd, "@pIdArchivo", DbType.Int32, IdArchivo );
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    objMaeArchivo = this.ReadItem(reader);
                }
            }
            return objMaeArchivo;
        }

        /// <summary>
        /// Reads the same columns as ReadListItems, so a MaeArchivo loaded here keeps its
        /// IdGerencia when it is saved again.
        /// </summary>
        private MaeArchivo ReadItem(IDataReader reader)
        {
            MaeArchivo objMaeArchivo = new MaeArchivo ();
            // Each row overwrites the same object, so the last row wins; with no rows the caller
            // gets IdArchivo 0 and null strings rather than a null result, so a missing record
            // shows up as IdArchivo 0.
            while (reader.Read())
            {
                objMaeArchivo.IdArchivo = Convert.IsDBNull(reader["IdArchivo"]) ? 0 : Convert.ToInt32(reader["IdArchivo"]);
                objMaeArchivo.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (String)(reader["Descripcion"]);
                objMaeArchivo.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                objMaeArchivo.Usuario = Convert.IsDBNull(reader["Usuario"]) ? String.Empty : (String)(reader["Usuario"]);
                objMaeArchivo.IdGerencia = Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]);
                objMaeArchivo.Gerencia = Convert.IsDBNull(reader["Gerencia"]) ? String.Empty : (String)(reader["Gerencia"]);
            }
            return objMaeArchivo;
        }
        #endregion
        #region "Insertar, actualizar, eliminar"
        /// <summary>
        /// Método que inserta un MaeArchivo
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 InsertarMaeArchivo(MaeArchivo objMaeArchivo)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_InsertarMaeArchivo"))
            {
                // The Usuario and Gerencia text are not sent; only IdUsuario and IdGerencia tie
                // the row to its user and Gerencia.
                DataBase.AddInParameter(cmd, "@pIdArchivo", DbType.Int32, objMaeArchivo.IdArchivo);
                DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objMaeArchivo.Descripcion);
                DataBase.AddInParameter(cmd, "@pIdUsuario", DbType.Int32, objMaeArchivo.IdUsuario);
                DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, objMaeArchivo.IdGerencia);
                // ExecuteScalar gives the first column of the first row; no row converts to 0, and
                // a DBNull value throws InvalidCastException.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

         /// <summary>
        /// Método que Actualiza un MaeArchivo
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 ActualizarMaeArchivo(MaeArchivo objMaeArchivo)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ActualizarMaeArchivo"))
            {
                // The same four values as on insert are sent, so any field left unset on a
                // hand-built object goes as its default, e.g. IdUsuario 0 or a null Descripcion.
                DataBase.AddInParameter(cmd, "@pIdArchivo", DbType.Int32, objMaeArchivo .IdArchivo);
                DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objMaeArchivo.Descripcion);
                DataBase.AddInParameter(cmd, "@pIdUsuario", DbType.Int32, objMaeArchivo.IdUsuario);
                DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, objMaeArchivo.IdGerencia);
                
                // Converted as in InsertarMaeArchivo.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }       
        /// <summary>
        /// Método que eliminar un MaeArchivo
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 EliminarMaeArchivo(Int32 IdArchivo)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_EliminarMaeArchivo"))
            {
                DataBase.AddInParameter(cmd, "@pIdArchivo", DbType.Int32, IdArchivo);
                // Only the id is sent, and the result follows the same scalar conversion as the
                // other write methods.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }
        #endregion
        
    }
}
