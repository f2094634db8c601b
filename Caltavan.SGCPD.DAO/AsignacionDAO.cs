/*
 * Reads and writes assignment records through stored procedures on the database held by the base
 * class. Each public method builds one stored-procedure command, binds its inputs, runs it and
 * disposes the command. Readers feed private mappers that turn rows into Asignacion objects, with
 * defaults for NULL columns. The two DataTable queries return the first result table as is. The
 * write methods return the first column of the first row the procedure yields, converted to int.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.DAO
{
    public class AsignacionDAO : BaseDAO
    {
        /// <summary>
        /// Returns the first table for one loan id, or null only when the procedure yields no
        /// result set at all; a result set with no rows comes back as an empty table.
        /// </summary>
        public DataTable ConsultarAsignaciones(int IdPrestamo)
        {
            DataSet objDataSet = new DataSet();

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ConsultarAsignaciones"))
            {
                //Agregar Parametros de Entrada
                DataBase.AddInParameter(dbCommand, "@pIdPrestamo", DbType.Int32, IdPrestamo);

                // ExecuteDataSet fills a new DataSet, which replaces the empty one created above.
                objDataSet = DataBase.ExecuteDataSet(dbCommand);
            }
            if (objDataSet.Tables.Count >0)
            {
                return objDataSet.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Same shape as ConsultarAsignaciones, but calls the second listing procedure with a user
        /// id and a search word; returns the first table or null.
        /// </summary>
        public DataTable ListarAsignacion(int IdUsuario, string palabra)
        {
            DataSet objDataSet = new DataSet();

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarAsignacion2"))
            {
                //Agregar Parametros de Entrada
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pPalabra", DbType.String, palabra);
                objDataSet = DataBase.ExecuteDataSet(dbCommand);
            }
            if (objDataSet.Tables.Count > 0)
            {
                return objDataSet.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Lists assignments with no filter; the inner using closes the reader before the command
        /// is disposed.
        /// </summary>
        public Collection<Asignacion> ListarAsignacion()
        {
            Collection<Asignacion> collectionItem;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarAsignacion"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    collectionItem = ReadListItems(reader);
                }
            }

            return collectionItem;
        }

        /// <summary>
        /// Builds one Asignacion per row in reader order; a result with no rows gives an empty
        /// collection, not null.
        /// </summary>
        private Collection<Asignacion> ReadListItems(IDataReader reader)
        {
            Collection<Asignacion> collectionItem = new Collection<Asignacion>();

            while (reader.Read())
            {
                Asignacion objAsignacion = new Asignacion();
                objAsignacion.IdAsignacion = Convert.IsDBNull(reader["IdAsignacion"]) ? 0 : Convert.ToInt32(reader["IdAsignacion"]);
                objAsignacion.IdPrestamo = Convert.IsDBNull(reader["IdPrestamo"]) ? 0 : Convert.ToInt32(reader["IdPrestamo"]);
                // A NULL Fecha becomes the local time at the moment of reading, so the same row
                // can map to different dates on different calls.
                objAsignacion.Fecha = Convert.IsDBNull(reader["Fecha"]) ? DateTime.Now : (DateTime)reader["Fecha"];
                objAsignacion.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                objAsignacion.Estado = Convert.IsDBNull(reader["Estado"]) ? string.Empty : (string)reader["Estado"];
                collectionItem.Add(objAsignacion);
            }

            return collectionItem;
        }

        /// <summary>
        /// The object from ReadItem is never null, so a missing row does not give null here: the
        /// result keeps the values of a freshly created Asignacion.
        /// </summary>
        public Asignacion TraerAsignacion(int IdAsignacion)
        {
            Asignacion objAsignacion = null;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_TraerAsignacion"))
            {
                //Agregar Parametros de Entrada
                 DataBase.AddInParameter(dbCommand, "@pIdAsignacion", DbType.Int32, IdAsignacion);

                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    objAsignacion = ReadItem(reader);
                }
            }

            return objAsignacion;
        }

        /// <summary>
        /// Unlike ReadListItems, this copies every row onto the same object, so with several rows
        /// the last one wins; with none, the new object is returned untouched.
        /// </summary>
        private Asignacion ReadItem(IDataReader reader)
        {
            Asignacion objAsignacion = new Asignacion();
            while(reader.Read())
            {
                objAsignacion.IdAsignacion = Convert.IsDBNull(reader["IdAsignacion"]) ? 0 : Convert.ToInt32(reader["IdAsignacion"]);
                objAsignacion.IdPrestamo = Convert.IsDBNull(reader["IdPrestamo"]) ? 0 : Convert.ToInt32(reader["IdPrestamo"]);
                objAsignacion.Fecha = Convert.IsDBNull(reader["Fecha"]) ? DateTime.Now : (DateTime)reader["Fecha"];
                objAsignacion.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                objAsignacion.Estado = Convert.IsDBNull(reader["Estado"]) ? string.Empty : (string)reader["Estado"];
            }
            return objAsignacion;
        }

        /// <summary>
        /// Sends all seven fields, including IdUsuarioOrigen and Comentario. Convert.ToInt32 turns
        /// a null scalar (no row returned) into 0 and throws if the value is DBNull.
        /// </summary>
        public int InsertarAsignacion(Asignacion objAsignacion)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_InsertarAsignacion"))
            {

                DataBase.AddInParameter(dbCommand, "@pIdAsignacion", DbType.Int32, objAsignacion.IdAsignacion);
                DataBase.AddInParameter(dbCommand, "@pIdPrestamo", DbType.Int32, objAsignacion.IdPrestamo);
                DataBase.AddInParameter(dbCommand, "@pFecha", DbType.DateTime, objAsignacion.Fecha);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objAsignacion.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.String, objAsignacion.Estado);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioOrigen", DbType.Int32, objAsignacion.IdUsuarioOrigen);
                DataBase.AddInParameter(dbCommand, "@pComentario", DbType.String, objAsignacion.Comentario);

                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        /// <summary>
        /// Binds only the five core fields; IdUsuarioOrigen and Comentario are not passed. The
        /// result is converted as in InsertarAsignacion.
        /// </summary>
        public int ActualizarAsignacion(Asignacion objAsignacion)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ActualizarAsignacion"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdAsignacion", DbType.Int32, objAsignacion.IdAsignacion);
                DataBase.AddInParameter(dbCommand, "@pIdPrestamo", DbType.Int32, objAsignacion.IdPrestamo);
                DataBase.AddInParameter(dbCommand, "@pFecha", DbType.DateTime, objAsignacion.Fecha);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objAsignacion.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.String, objAsignacion.Estado);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        /// <summary>
        /// Deletes by id alone and returns the procedure's scalar result as int.
        /// </summary>
        public int EliminarAsignacion(int IdAsignacion)
        {
            using(DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_EliminarAsignacion"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdAsignacion", DbType.Int32, IdAsignacion);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
