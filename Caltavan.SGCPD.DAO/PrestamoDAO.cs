/*
 * Reads and writes Prestamo records by calling stored procedures through the DataBase object
 * inherited from BaseDAO, creating one command per call and disposing it when the call ends. The
 * search and close-listing methods return the first DataTable of the result, or null when the
 * procedure produces no table. ListarPrestamo and TraerPrestamo read rows through the private
 * reader helpers, which replace DBNull with defaults. Insert, update and delete each return the
 * first value the procedure produces, converted to an int.
 */
using Caltavan.SGCPD.BE;
using System;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Caltavan.SGCPD.DAO
{
    /// <summary>
    /// Holds no state of its own, so its methods can be called in any order.
    /// </summary>
    public class PrestamoDAO : BaseDAO
    {
        /// <summary>
        /// Binds every filter field as a named parameter, but translates the two date bounds first
        /// so that unset dates reach the procedure as NULL rather than as extreme dates.
        /// </summary>
        public DataTable ConsultaPrestamos(PrestamoFiltro filtro)
        {
            DataSet ds = new DataSet();

            object objInicio = null;
            object objFin = null;

            // DateTime.MinValue marks an unset start date and is sent as DBNull. A FechaInicio
            // that was never assigned equals MinValue too, so it is also sent as NULL.
            if (filtro.FechaInicio.Equals(DateTime.MinValue))
            {
                objInicio = DBNull.Value;
            }
            else
            {
                objInicio = filtro.FechaInicio;
            }

            // Only DateTime.MaxValue clears the end bound. A FechaFin left at its default
            // (MinValue) is not treated as unset and is sent as a real date, unlike the start
            // bound.
            if (filtro.FechaFin.Equals(DateTime.MaxValue))
            {
                objFin = DBNull.Value;
            }
            else
            {
                objFin = filtro.FechaFin;
            }

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ConsultarPrestamos"))
            {
                // Parameters are matched by name, so their order carries no meaning. The id fields
                // are sent unchanged, with no zero-to-NULL translation like the dates get.
                DataBase.AddInParameter(dbCommand, "@pIdGerencia", System.Data.DbType.Int32, filtro.IdGerencia);
                DataBase.AddInParameter(dbCommand, "@pIdArea", System.Data.DbType.Int32, filtro.IdArea);
                DataBase.AddInParameter(dbCommand, "@pFechaInicio", System.Data.DbType.DateTime, objInicio);
                DataBase.AddInParameter(dbCommand, "@pFechaFin", System.Data.DbType.DateTime, objFin);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", System.Data.DbType.Int32, filtro.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pIdEstado", System.Data.DbType.Int32, filtro.IdEstado);
                DataBase.AddInParameter(dbCommand, "@pCodigoDocumento", System.Data.DbType.String, filtro.CodigoDocumento);
                DataBase.AddInParameter(dbCommand, "@pDocumento", System.Data.DbType.String, filtro.Documento);
                // ExecuteDataSet fills the whole result before the using block disposes the
                // command, so the returned table stays usable afterwards.
                ds = DataBase.ExecuteDataSet(dbCommand);
            }
            // Callers must handle null, which comes back when the procedure yields no result set
            // at all. Any tables after the first are dropped.
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }

        /// <summary>
        /// Lista los prestamos a cerrar en la AR
        /// </summary>
        public DataTable ListarPrestamosxCerrar2(PrestamoBusqueda objPrestamoBusqueda)
        {

            // Sends the same five inputs as ListarPrestamosxCerrar and also sends @pIdEstado, but
            // calls a different procedure.
            DataSet ds = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarPrestamosXCerrar2")) 
            {

                DataBase.AddInParameter(dbCommand, "@pIdArchivo", System.Data.DbType.Int32, objPrestamoBusqueda.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", System.Data.DbType.Int32, objPrestamoBusqueda.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pIdArea", System.Data.DbType.Int32, objPrestamoBusqueda.IdArea);
                DataBase.AddInParameter(dbCommand, "@pIdGerencia", System.Data.DbType.Int32, objPrestamoBusqueda.IdGerencia);
                DataBase.AddInParameter(dbCommand, "@pCodigoDocumento", System.Data.DbType.String, objPrestamoBusqueda.CodigoDocumento);
                DataBase.AddInParameter(dbCommand, "@pIdEstado", System.Data.DbType.String, objPrestamoBusqueda.IdEstado);
                ds = DataBase.ExecuteDataSet(dbCommand);
            }
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }

        /// <summary>
        /// Lista los prestamos a cerrar en la AR
        /// </summary>
        public DataTable ListarPrestamosxCerrar(PrestamoBusqueda objPrestamoBusqueda)
        {

            // Has no state input, which is the only input difference from ListarPrestamosxCerrar2.
            // Like it, this method returns null when no table comes back.
            DataSet ds = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarPrestamosXCerrar")) 
            {
                
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", System.Data.DbType.Int32, objPrestamoBusqueda.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", System.Data.DbType.Int32, objPrestamoBusqueda.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pIdArea", System.Data.DbType.Int32, objPrestamoBusqueda.IdArea);
                DataBase.AddInParameter(dbCommand, "@pIdGerencia", System.Data.DbType.Int32, objPrestamoBusqueda.IdGerencia);
                DataBase.AddInParameter(dbCommand, "@pCodigoDocumento", System.Data.DbType.String, objPrestamoBusqueda.CodigoDocumento);
                ds = DataBase.ExecuteDataSet(dbCommand);
            }
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }
        /// <summary>
        /// The reader is read to the end inside the using block. The stacked usings dispose the
        /// reader before the command.
        /// </summary>
        public Collection<Prestamo> ListarPrestamo()
        {
            Collection<Prestamo> entityCollection;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarPrestamo"))
            using (IDataReader dataReader = DataBase.ExecuteReader(dbCommand))
            {
                entityCollection = ReadListItems(dataReader);
            }
            return entityCollection;
        }

        /// <summary>
        /// Creates one new Prestamo per row, so the collection is empty, never null, when there are
        /// no rows. Every column named below must be present in the result set.
        /// </summary>
        private Collection<Prestamo> ReadListItems(IDataReader reader)
        {
            Collection<Prestamo> lst = new Collection<Prestamo>();
            while (reader.Read())
            {
                Prestamo oPrestamo = new Prestamo();
                // A NULL integer becomes 0 and a NULL string becomes string.Empty. Convert.ToInt32
                // accepts any numeric column type, while the direct string and DateTime casts
                // throw InvalidCastException if the column holds another type.
                oPrestamo.IdPrestamo = Convert.IsDBNull(reader["IdPrestamo"]) ? 0 : Convert.ToInt32(reader["IdPrestamo"]);
                oPrestamo.IdDocumento = Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]);
                oPrestamo.IdSolicitud = Convert.IsDBNull(reader["IdSolicitud"]) ? 0 : Convert.ToInt32(reader["IdSolicitud"]);
                // A NULL Fecha is replaced by the current local time, so a row with no date cannot
                // be told apart from one dated at the moment of reading.
                oPrestamo.Fecha = Convert.IsDBNull(reader["Fecha"]) ? System.DateTime.Now : (DateTime)reader["Fecha"];
                oPrestamo.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                oPrestamo.Estado = Convert.IsDBNull(reader["Estado"]) ? 0 : Convert.ToInt32(reader["Estado"]);
                oPrestamo.Observaciones = Convert.IsDBNull(reader["Observaciones"]) ? string.Empty : (string)reader["Observaciones"];
                oPrestamo.Documento = Convert.IsDBNull(reader["Documento"]) ? string.Empty : (string)reader["Documento"];
                oPrestamo.EstadoPrestamo = Convert.IsDBNull(reader["EstadoPrestamo"]) ? string.Empty : (string)reader["EstadoPrestamo"];
                oPrestamo.IDArchivo = Convert.IsDBNull(reader["IDArchivo"]) ? 0 : Convert.ToInt32(reader["IDArchivo"]);
                oPrestamo.Archivo = Convert.IsDBNull(reader["Archivo"]) ? string.Empty : (string)reader["Archivo"];
                oPrestamo.Usuario = Convert.IsDBNull(reader["Usuario"]) ? string.Empty : (string)reader["Usuario"];
                oPrestamo.IdAsignacion = Convert.IsDBNull(reader["IdAsignacion"]) ? 0 : Convert.ToInt32(reader["IdAsignacion"]);
                lst.Add(oPrestamo);
            }
            return lst;
        }
        /// <summary>
        /// The initial null is always overwritten, because ReadItem always returns an object. An id
        /// with no matching row therefore yields an empty Prestamo with IdPrestamo 0, not null.
        /// </summary>
        public Prestamo TraerPrestamo(int IdPrestamo)
        {
            Prestamo entity = null;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_TraerPrestamo"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdPrestamo", DbType.Int32, IdPrestamo);
                using (IDataReader dataReader = DataBase.ExecuteReader(dbCommand))
                {
                    entity = ReadItem(dataReader);
                }
            }
            return entity;
        }

        /// <summary>
        /// With zero rows every property keeps its default. With several rows each row overwrites
        /// the previous one, so the last row wins.
        /// </summary>
        private Prestamo ReadItem(IDataReader reader)
        {
            Prestamo oPrestamo = new Prestamo();
            while (reader.Read())
            {
                
                // Reads only seven columns. Documento, EstadoPrestamo, IDArchivo, Archivo, Usuario
                // and IdAsignacion are not filled for a Prestamo obtained through TraerPrestamo.
                oPrestamo.IdPrestamo = Convert.IsDBNull(reader["IdPrestamo"]) ? 0 : Convert.ToInt32(reader["IdPrestamo"]);
                oPrestamo.IdDocumento = Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]);
                oPrestamo.IdSolicitud = Convert.IsDBNull(reader["IdSolicitud"]) ? 0 : Convert.ToInt32(reader["IdSolicitud"]);
                oPrestamo.Fecha = Convert.IsDBNull(reader["Fecha"]) ? System.DateTime.Now : (DateTime)reader["Fecha"];
                oPrestamo.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                oPrestamo.Estado = Convert.IsDBNull(reader["Estado"]) ? 0 : Convert.ToInt32(reader["Estado"]);
                oPrestamo.Observaciones = Convert.IsDBNull(reader["Observaciones"]) ? string.Empty : (string)reader["Observaciones"];
            }
            return oPrestamo;
        }
        /// <summary>
        /// Binds IdPrestamo as well as the data fields. ExecuteScalar returns the first column of
        /// the first row. If no row comes back it returns null and Convert.ToInt32 gives 0; a
        /// DBNull value makes Convert.ToInt32 throw InvalidCastException.
        /// </summary>
        public int InsertarPrestamo(Prestamo objPrestamo)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_InsertarPrestamo"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdPrestamo", DbType.Int32, objPrestamo.IdPrestamo);
                DataBase.AddInParameter(dbCommand, "@pIdDocumento", DbType.Int32, objPrestamo.IdDocumento);
                DataBase.AddInParameter(dbCommand, "@pIdSolicitud", DbType.Int32, objPrestamo.IdSolicitud);
                DataBase.AddInParameter(dbCommand, "@pFecha", DbType.DateTime, objPrestamo.Fecha);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objPrestamo.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, objPrestamo.Estado);
                DataBase.AddInParameter(dbCommand, "@pObservaciones", DbType.String, objPrestamo.Observaciones);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));

            }
        }
        /// <summary>
        /// Binds the same seven fields as InsertarPrestamo and converts the scalar the same way, so
        /// the meaning of the returned int depends only on the procedure.
        /// </summary>
        public int ActualizarPrestamo(Prestamo objPrestamo)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ActualizarPrestamo"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdPrestamo", DbType.Int32, objPrestamo.IdPrestamo);
                DataBase.AddInParameter(dbCommand, "@pIdDocumento", DbType.Int32, objPrestamo.IdDocumento);
                DataBase.AddInParameter(dbCommand, "@pIdSolicitud", DbType.Int32, objPrestamo.IdSolicitud);
                DataBase.AddInParameter(dbCommand, "@pFecha", DbType.DateTime, objPrestamo.Fecha);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objPrestamo.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, objPrestamo.Estado);
                DataBase.AddInParameter(dbCommand, "@pObservaciones", DbType.String, objPrestamo.Observaciones);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));

            }
        }
        /// <summary>
        /// Deletes by id alone. A missing scalar gives 0, following the same conversion rule as the
        /// insert.
        /// </summary>
        public int EliminarPrestamo(int IdPrestamo)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_EliminarPrestamo"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdPrestamo", DbType.Int32, IdPrestamo);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));

            }
        }

    }
}
