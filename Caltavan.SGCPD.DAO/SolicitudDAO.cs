/*
 * Reads and writes Solicitud records through stored procedures on the DataBase object inherited
 * from BaseDAO, creating and disposing one command per call. BuscarExpedientesGLC and
 * ListarSolicitudParaAtender return the whole DataSet, while ConsultaSolicitudes returns only its
 * first table or null. ListarSolicitud and TraerSolicitud map reader rows through private helpers
 * that replace DBNull with defaults. Insert, update and delete return the procedure's first scalar
 * value as an int. The insert and update bind different field sets, so a field written by one call
 * is not always written by the other.
 */
using Caltavan.SGCPD.BE;
using System;
using System.Data;
using System.Collections.ObjectModel;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Caltavan.SGCPD.DAO
{
    public class SolicitudDAO : BaseDAO
    {

        /// <summary>
        /// Returns every result table and never null, because the empty DataSet created first is
        /// replaced by the one ExecuteDataSet builds. deudor and letra are bound exactly as given.
        /// </summary>
        public DataSet BuscarExpedientesGLC(int IdGerencia, int IdTipoDocumento, int IdCartera, string deudor, string letra)
        {
            DataSet dsResultado = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_BuscarExpedientesGLC"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdGerencia", DbType.Int32, IdGerencia);
                DataBase.AddInParameter(dbCommand, "@pIdTipoDocumento", DbType.Int32, IdTipoDocumento);
                DataBase.AddInParameter(dbCommand, "@pIdCartera", DbType.Int32, IdCartera);
                DataBase.AddInParameter(dbCommand, "@pDeudor", DbType.String, deudor);
                DataBase.AddInParameter(dbCommand, "@pLetra", DbType.String, letra);
                dsResultado = DataBase.ExecuteDataSet(dbCommand);
            }

            return dsResultado;
        }
        public DataTable ConsultaSolicitudes(SolicitudFiltro filtro)
        {
            DataSet ds = new DataSet();

            object objInicio = null;
            object objFin = null;

            // Same rule as the Prestamo search: a start date of DateTime.MinValue, which is also
            // the value of an unassigned DateTime, is sent as NULL.
            if (filtro.FechaInicio.Equals(DateTime.MinValue))
            {
                objInicio = DBNull.Value;
            }
            else
            {
                objInicio = filtro.FechaInicio;
            }

            // Only DateTime.MaxValue clears the end bound. A FechaFin left at its default is sent
            // as a real date.
            if (filtro.FechaFin.Equals(DateTime.MaxValue))
            {
                objFin = DBNull.Value;
            }
            else
            {
                objFin = filtro.FechaFin;
            }

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ConsultaSolicitudes"))
            {

                // The filter's IdUsuario feeds @pIdSolicitante. IdArchivo and IdEstado are passed
                // unchanged, with no zero-to-NULL mapping.
                DataBase.AddInParameter(dbCommand, "@pIdSolicitante", System.Data.DbType.Int32, filtro.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pFechaInicio", System.Data.DbType.DateTime, objInicio);
                DataBase.AddInParameter(dbCommand, "@pFechaFin", System.Data.DbType.DateTime, objFin);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", System.Data.DbType.Int32, filtro.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pIdEstado", System.Data.DbType.Int32, filtro.IdEstado);
                ds = DataBase.ExecuteDataSet(dbCommand);
            }
            // Only the first table is returned, and the result is null when the procedure yields
            // no result set.
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }

        /// <summary>
        /// Unlike ConsultaSolicitudes, this method returns the full DataSet, so callers see every
        /// table the procedure emits and never get null.
        /// </summary>
        public DataSet ListarSolicitudParaAtender(int idEstado, int idUsuario, int idArchivo)
        {
            DataSet ds = new DataSet();
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarSolicitudParaAtender"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdEstado", System.Data.DbType.Int32, idEstado);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", System.Data.DbType.Int32, idUsuario);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", System.Data.DbType.Int32, idArchivo);
                ds = DataBase.ExecuteDataSet(dbCommand);
            }
            return ds;
        }

        /// <summary>
        /// The whole reader is consumed inside the using block, before the reader and then the
        /// command are disposed.
        /// </summary>
        public Collection<Solicitud> ListarSolicitud()
        {
            Collection<Solicitud> entityCollection;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarSolicitud"))
            using (IDataReader dataReader = DataBase.ExecuteReader(dbCommand))
            {
                entityCollection = ReadListItems(dataReader);
            }
            return entityCollection;
        }

        /// <summary>
        /// Creates one Solicitud per row and returns an empty collection when there are no rows.
        /// The mapping reads Usuario and IdArchivo but not Numero.
        /// </summary>
        private Collection<Solicitud> ReadListItems(IDataReader reader)
        {
            Collection<Solicitud> lst = new Collection<Solicitud>();
            while (reader.Read())
            {
                Solicitud oSolicitud = new Solicitud();
                oSolicitud.IdSolicitud = Convert.IsDBNull(reader["IdSolicitud"]) ? 0 : Convert.ToInt32(reader["IdSolicitud"]);
                // A NULL Fecha becomes the current local time. A NULL integer becomes 0 and a NULL
                // string becomes string.Empty, and the direct casts throw if a column has another
                // type.
                oSolicitud.Fecha = Convert.IsDBNull(reader["Fecha"]) ? System.DateTime.Now : (DateTime)reader["Fecha"];
                oSolicitud.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                oSolicitud.IdTramite = Convert.IsDBNull(reader["IdTramite"]) ? 0 : Convert.ToInt32(reader["IdTramite"]);
                oSolicitud.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (string)reader["Descripcion"];
                oSolicitud.ArchivoAdjunto = Convert.IsDBNull(reader["ArchivoAdjunto"]) ? string.Empty : (string)reader["ArchivoAdjunto"];
                oSolicitud.Estado = Convert.IsDBNull(reader["Estado"]) ? 0 : Convert.ToInt32(reader["Estado"]);
                oSolicitud.Usuario = Convert.IsDBNull(reader["Usuario"]) ? string.Empty : (string)reader["Usuario"];
                oSolicitud.IdArchivo = Convert.IsDBNull(reader["IdArchivo"]) ? 0 : Convert.ToInt32(reader["IdArchivo"]);
                lst.Add(oSolicitud);
            }
            return lst;
        }
        /// <summary>
        /// Never returns null, because ReadItem always creates an object. An unknown id yields a
        /// Solicitud with IdSolicitud 0.
        /// </summary>
        public Solicitud TraerSolicitud(int IdSolicitud)
        {
            Solicitud entity = null;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_TraerSolicitud"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdSolicitud", DbType.Int32, IdSolicitud);
                using (IDataReader dataReader = DataBase.ExecuteReader(dbCommand))
                {
                    entity = ReadItem(dataReader);
                }
            }
            return entity;
        }

        /// <summary>
        /// With zero rows every property keeps its default, and with several rows the last row
        /// wins. This mapping reads Numero, which ReadListItems does not, and skips Usuario and
        /// IdArchivo, so a Solicitud from TraerSolicitud lacks those two.
        /// </summary>
        private Solicitud ReadItem(IDataReader reader)
        {
            Solicitud oSolicitud = new Solicitud();
            while (reader.Read())
            {

                oSolicitud.IdSolicitud = Convert.IsDBNull(reader["IdSolicitud"]) ? 0 : Convert.ToInt32(reader["IdSolicitud"]);
                oSolicitud.Fecha = Convert.IsDBNull(reader["Fecha"]) ? System.DateTime.Now : (DateTime)reader["Fecha"];
                oSolicitud.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]);
                oSolicitud.IdTramite = Convert.IsDBNull(reader["IdTramite"]) ? 0 : Convert.ToInt32(reader["IdTramite"]);
                oSolicitud.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (string)reader["Descripcion"];
                oSolicitud.ArchivoAdjunto = Convert.IsDBNull(reader["ArchivoAdjunto"]) ? string.Empty : (string)reader["ArchivoAdjunto"];
                oSolicitud.Estado = Convert.IsDBNull(reader["Estado"]) ? 0 : Convert.ToInt32(reader["Estado"]);
                oSolicitud.Numero = Convert.IsDBNull(reader["Numero"]) ? string.Empty : (string)reader["Numero"];
            }
            return oSolicitud;
        }
        /// <summary>
        /// Binds IdGerencia, codigoDocumento and ubicacionFisica, which the update does not send.
        /// Numero and MotivoRechazo are not sent. The result is ExecuteScalar's first value: 0 when
        /// no row comes back, and an InvalidCastException when that value is DBNull.
        /// </summary>
        public int InsertarSolicitud(Solicitud objSolicitud)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_InsertarSolicitud"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdSolicitud", DbType.Int32, objSolicitud.IdSolicitud);
                DataBase.AddInParameter(dbCommand, "@pFecha", DbType.DateTime, objSolicitud.Fecha);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objSolicitud.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pIdTramite", DbType.Int32, objSolicitud.IdTramite);
                DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, objSolicitud.Descripcion);
                DataBase.AddInParameter(dbCommand, "@pArchivoAdjunto", DbType.String, objSolicitud.ArchivoAdjunto);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, objSolicitud.Estado);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.Int32, objSolicitud.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pIdGerencia", DbType.Int32, objSolicitud.IdGerencia);
                DataBase.AddInParameter(dbCommand, "@pCodigoDocumento", DbType.String, objSolicitud.codigoDocumento);
                DataBase.AddInParameter(dbCommand, "@pUbicacionFisica", DbType.String, objSolicitud.ubicacionFisica);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));

            }
        }
        public int ActualizarSolicitud(Solicitud objSolicitud)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ActualizarSolicitud"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdSolicitud", DbType.Int32, objSolicitud.IdSolicitud);
                DataBase.AddInParameter(dbCommand, "@pFecha", DbType.DateTime, objSolicitud.Fecha);
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objSolicitud.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pIdTramite", DbType.Int32, objSolicitud.IdTramite);
                DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, objSolicitud.Descripcion);
                DataBase.AddInParameter(dbCommand, "@pArchivoAdjunto", DbType.String, objSolicitud.ArchivoAdjunto);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, objSolicitud.Estado);
                // Numero, and MotivoRechazo sent as @pMotivo, are written only on this update path
                // and never by InsertarSolicitud.
                DataBase.AddInParameter(dbCommand, "@pNumero", DbType.String, objSolicitud.Numero);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.String, objSolicitud.IdArchivo);
                DataBase.AddInParameter(dbCommand, "@pMotivo", DbType.String, objSolicitud.MotivoRechazo);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));

            }
        }
        /// <summary>
        /// Deletes by id alone, and the returned scalar is converted with the same null-to-0 rule
        /// as the other writes.
        /// </summary>
        public int EliminarSolicitud(int IdSolicitud)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_EliminarSolicitud"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdSolicitud", DbType.Int32, IdSolicitud);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));

            }
        }

    }
}
