/*
 * Reads, searches and writes archived documents through stored procedures. The list and the single
 * reads map every row through ReadItem, which copies all 22 columns into a new DocumentosArchivo.
 * The two single reads share ReadOne, which runs a prepared command and keeps the last row. The
 * search takes a DocumentosArchivoFiltro and returns the procedure's DataTable without mapping it.
 * Insert and update share AddParameters for the 15 writable fields, and the update adds
 * IdDocumento in front. The two check methods turn a scalar into a count or a yes or no.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using System.Collections.ObjectModel;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.DAO
{
    public class DocumentosArchivoDAO : BaseDAO
    {
        #region "Listar"

        /// <summary>
        /// Método que recupera todos los Documentos de Archivo
        /// </summary>
        /// <returns>colección de DocumentosArchivo</returns>
        public Collection<DocumentosArchivo> ListarDocumentosArchivo()
        {
            // An empty table gives an empty collection, and each entry is a fresh object from
            // ReadItem.
            Collection<DocumentosArchivo> ListaDocumentosArchivo = new Collection<DocumentosArchivo>();
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ListarDocumentosArchivo"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        ListaDocumentosArchivo.Add(this.ReadItem(reader));
                    }
                }
            }
            return ListaDocumentosArchivo;
        }

        /// <summary>
        /// Busca documentos; 0, texto vacío y DateTime.MinValue no filtran (las fechas van como DBNull).
        /// </summary>
        public DataTable ConsultaDocumentos(DocumentosArchivoFiltro filtro)
        {
            DataSet ds = new DataSet();
            // filtro must not be null. Equals compares the whole value, so only exactly
            // DateTime.MinValue counts as unset; a value one tick later is sent as a real date.
            object objInicio = filtro.FechaInicio.Equals(DateTime.MinValue) ? DBNull.Value : (object)filtro.FechaInicio;
            object objFin = filtro.FechaFin.Equals(DateTime.MinValue) ? DBNull.Value : (object)filtro.FechaFin;
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ConsultaDocumentos"))
            {
                // The ids, Descripcion, Anho and CodigoDocumento go as they are, 0 and empty text
                // included. Only the two dates are swapped for DBNull.
                DataBase.AddInParameter(cmd, "@pIdArchivo", DbType.Int32, filtro.IdArchivo);
                DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, filtro.IdGerencia);
                DataBase.AddInParameter(cmd, "@pIdArea", DbType.Int32, filtro.IdArea);
                DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, filtro.Descripcion);
                DataBase.AddInParameter(cmd, "@pFechaInicio", DbType.DateTime, objInicio);
                DataBase.AddInParameter(cmd, "@pFechaFin", DbType.DateTime, objFin);
                DataBase.AddInParameter(cmd, "@pIdTipoDocumento", DbType.Int32, filtro.IdTipoDocumento);
                DataBase.AddInParameter(cmd, "@pIdEstado", DbType.Int32, filtro.IdEstado);
                DataBase.AddInParameter(cmd, "@pIdTipoProceso", DbType.Int32, filtro.IdTipoProceso);
                DataBase.AddInParameter(cmd, "@pAnho", DbType.String, filtro.Anho);
                DataBase.AddInParameter(cmd, "@pCodigoDocumento", DbType.String, filtro.CodigoDocumento);
                ds = DataBase.ExecuteDataSet(cmd);
            }
            // Only the first table is returned, or null when the procedure returns no result set.
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }

        private DocumentosArchivo ReadItem(IDataReader reader)
        {
            // Each column is read by name. So every procedure that feeds ReadItem (the list, the
            // read by id and the read by number) must return all 22 columns, including the display
            // names Archivo, Gerencia, Area, EstadoDocumento, TipoDocumento and TipoProceso; a
            // missing column makes the indexer throw. NULL numbers become 0 and NULL texts become
            // String.Empty.
            DocumentosArchivo objDocumentosArchivo = new DocumentosArchivo();
            objDocumentosArchivo.IdDocumento = Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]);
            // A NULL temporary id becomes Guid.Empty. AddParameters sends that value back, so a
            // document read and then saved sends Guid.Empty rather than NULL.
            objDocumentosArchivo.IdDocumento_Temp = Convert.IsDBNull(reader["IdDocumento_Temp"]) ? Guid.Empty : (Guid)(reader["IdDocumento_Temp"]);
            objDocumentosArchivo.IdArchivo = Convert.IsDBNull(reader["IdArchivo"]) ? 0 : Convert.ToInt32(reader["IdArchivo"]);
            objDocumentosArchivo.Archivo = Convert.IsDBNull(reader["Archivo"]) ? String.Empty : (String)(reader["Archivo"]);
            objDocumentosArchivo.IdGerencia = Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]);
            objDocumentosArchivo.Gerencia = Convert.IsDBNull(reader["Gerencia"]) ? String.Empty : (String)(reader["Gerencia"]);
            objDocumentosArchivo.Area = Convert.IsDBNull(reader["Area"]) ? String.Empty : (String)(reader["Area"]);
            objDocumentosArchivo.IdEmpresa = Convert.IsDBNull(reader["IdEmpresa"]) ? 0 : Convert.ToInt32(reader["IdEmpresa"]);
            objDocumentosArchivo.IdTramite = Convert.IsDBNull(reader["IdTramite"]) ? 0 : Convert.ToInt32(reader["IdTramite"]);
            objDocumentosArchivo.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (String)(reader["Descripcion"]);
            objDocumentosArchivo.Numero = Convert.IsDBNull(reader["Numero"]) ? String.Empty : (String)(reader["Numero"]);
            // Estado is an integer code here; its text comes separately in EstadoDocumento.
            objDocumentosArchivo.Estado = Convert.IsDBNull(reader["Estado"]) ? 0 : Convert.ToInt32(reader["Estado"]);
            objDocumentosArchivo.EstadoDocumento = Convert.IsDBNull(reader["EstadoDocumento"]) ? String.Empty : (String)(reader["EstadoDocumento"]);
            // The column IdTipoDocumento fills the property IdTIpoDocumento, the same property
            // AddParameters reads from.
            objDocumentosArchivo.IdTIpoDocumento = Convert.IsDBNull(reader["IdTipoDocumento"]) ? 0 : Convert.ToInt32(reader["IdTipoDocumento"]);
            objDocumentosArchivo.TipoDocumento = Convert.IsDBNull(reader["TipoDocumento"]) ? String.Empty : (String)(reader["TipoDocumento"]);
            objDocumentosArchivo.IdTipoProceso = Convert.IsDBNull(reader["IdTipoProceso"]) ? 0 : Convert.ToInt32(reader["IdTipoProceso"]);
            objDocumentosArchivo.TipoProceso = Convert.IsDBNull(reader["TipoProceso"]) ? String.Empty : (String)(reader["TipoProceso"]);
            // Anho is read with a (String) cast, so the column must be a text type; a numeric
            // column would throw InvalidCastException.
            objDocumentosArchivo.Anho = Convert.IsDBNull(reader["Anho"]) ? String.Empty : (String)(reader["Anho"]);
            objDocumentosArchivo.Fecha = Convert.IsDBNull(reader["Fecha"]) ? DateTime.MinValue : Convert.ToDateTime(reader["Fecha"]);
            objDocumentosArchivo.UbicacionFisica = Convert.IsDBNull(reader["UbicacionFisica"]) ? String.Empty : (String)(reader["UbicacionFisica"]);
            objDocumentosArchivo.IdCartera = Convert.IsDBNull(reader["IdCartera"]) ? 0 : Convert.ToInt32(reader["IdCartera"]);
            objDocumentosArchivo.CodigoDocumento = Convert.IsDBNull(reader["CodigoDocumento"]) ? String.Empty : (String)(reader["CodigoDocumento"]);
            return objDocumentosArchivo;
        }
        #endregion
        #region "Consultar"
        /// <summary>
        /// Método que recupera un Documento de Archivo a partir de su Id
        /// </summary>
        /// <param name="IdDocumento">Id del Documento</param>
        /// <returns>DocumentosArchivo; con IdDocumento 0 si no existe</returns>
        public DocumentosArchivo TraerDocumentosArchivo(Int32 IdDocumento)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_TraerDocumentosArchivo"))
            {
                DataBase.AddInParameter(cmd, "@pIdDocumento", DbType.Int32, IdDocumento);
                // ReadOne runs the reader inside this using block, so the command is disposed only
                // after the row has been read.
                return this.ReadOne(cmd);
            }
        }

        /// <summary>
        /// Método que recupera un Documento de Archivo a partir de su Número
        /// </summary>
        public DocumentosArchivo TraerDocumentosArchivoxNumero(String numero)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_TraerDocumentosArchivoxNumero"))
            {
                DataBase.AddInParameter(cmd, "@pNumero", DbType.String, numero);
                // If several documents share the number, the last row the procedure returns is the
                // one handed back. No match gives IdDocumento 0.
                return this.ReadOne(cmd);
            }
        }

        private DocumentosArchivo ReadOne(DbCommand cmd)
        {
            DocumentosArchivo objDocumentosArchivo = new DocumentosArchivo();
            using (IDataReader reader = DataBase.ExecuteReader(cmd))
            {
                // Each row replaces the object with a fresh one from ReadItem, so only the last
                // row survives. No row leaves the default object.
                while (reader.Read())
                {
                    objDocumentosArchivo = this.ReadItem(reader);
                }
            }
            return objDocumentosArchivo;
        }

        /// <summary>
        /// Cuenta los documentos archivados del trámite con esa sumilla, número y fecha.
        /// </summary>
        public Int32 RevisarDocSTD(Int32 idtramite, String sumilla, String numero, DateTime fecha)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_RevisarDocSTD"))
            {
                DataBase.AddInParameter(cmd, "@pIdTramite", DbType.Int32, idtramite);
                DataBase.AddInParameter(cmd, "@pSumilla", DbType.String, sumilla);
                DataBase.AddInParameter(cmd, "@pNumero", DbType.String, numero);
                DataBase.AddInParameter(cmd, "@pFecha", DbType.DateTime, fecha);
                // The count arrives as the scalar, and a null result converts to 0. The fecha is
                // sent as given, time of day included.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

        /// <summary>
        /// Indica si el trámite ya tiene un documento archivado.
        /// </summary>
        public Boolean verificarDocGLC(Int32 idTramite)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_verificarDocGLC"))
            {
                DataBase.AddInParameter(cmd, "@pIdTramite", DbType.Int32, idTramite);
                // Example: a scalar of 2 gives true and 0 gives false. A null result converts to 0
                // and also gives false.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd)) > 0;
            }
        }
        #endregion
        #region "Insertar, actualizar, eliminar"
        /// <summary>
        /// Método que inserta un Documento de Archivo
        /// </summary>
        /// <returns>Id del nuevo Documento</returns>
        public Int32 InsertarDocumentosArchivo(DocumentosArchivo objDocumentosArchivo)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_InsertarDocumentosArchivo"))
            {
                this.AddParameters(cmd, objDocumentosArchivo);
                // No IdDocumento is sent; the new id is the scalar the procedure selects.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

        /// <summary>
        /// Método que actualiza un Documento de Archivo
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 ActualizarDocumentosArchivo(DocumentosArchivo objDocumentosArchivo)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_ActualizarDocumentosArchivo"))
            {
                // IdDocumento picks the row. Every writable field is sent, not only the changed
                // ones, so a partly filled object sends its unset fields with whatever values they
                // hold.
                DataBase.AddInParameter(cmd, "@pIdDocumento", DbType.Int32, objDocumentosArchivo.IdDocumento);
                this.AddParameters(cmd, objDocumentosArchivo);
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }

        private void AddParameters(DbCommand cmd, DocumentosArchivo objDocumentosArchivo)
        {
            // Only ids and plain values are written. The display names that ReadItem fills
            // (Archivo, Gerencia, Area, EstadoDocumento, TipoDocumento, TipoProceso) are never
            // sent.
            DataBase.AddInParameter(cmd, "@pIdDocumento_Temp", DbType.Guid, objDocumentosArchivo.IdDocumento_Temp);
            DataBase.AddInParameter(cmd, "@pIdArchivo", DbType.Int32, objDocumentosArchivo.IdArchivo);
            DataBase.AddInParameter(cmd, "@pIdGerencia", DbType.Int32, objDocumentosArchivo.IdGerencia);
            DataBase.AddInParameter(cmd, "@pIdEmpresa", DbType.Int32, objDocumentosArchivo.IdEmpresa);
            DataBase.AddInParameter(cmd, "@pIdTramite", DbType.Int32, objDocumentosArchivo.IdTramite);
            DataBase.AddInParameter(cmd, "@pDescripcion", DbType.String, objDocumentosArchivo.Descripcion);
            DataBase.AddInParameter(cmd, "@pNumero", DbType.String, objDocumentosArchivo.Numero);
            DataBase.AddInParameter(cmd, "@pEstado", DbType.Int32, objDocumentosArchivo.Estado);
            DataBase.AddInParameter(cmd, "@pIdTipoDocumento", DbType.Int32, objDocumentosArchivo.IdTIpoDocumento);
            DataBase.AddInParameter(cmd, "@pIdTipoProceso", DbType.Int32, objDocumentosArchivo.IdTipoProceso);
            DataBase.AddInParameter(cmd, "@pAnho", DbType.String, objDocumentosArchivo.Anho);
            DataBase.AddInParameter(cmd, "@pFecha", DbType.DateTime, objDocumentosArchivo.Fecha);
            DataBase.AddInParameter(cmd, "@pUbicacionFisica", DbType.String, objDocumentosArchivo.UbicacionFisica);
            DataBase.AddInParameter(cmd, "@pIdCartera", DbType.Int32, objDocumentosArchivo.IdCartera);
            DataBase.AddInParameter(cmd, "@pCodigoDocumento", DbType.String, objDocumentosArchivo.CodigoDocumento);
        }

        /// <summary>
        /// Método que elimina un Documento de Archivo
        /// </summary>
        /// <returns>cantidad de registros afectados</returns>
        public Int32 EliminarDocumentosArchivo(Int32 IdDocumento)
        {
            using (DbCommand cmd = DataBase.GetStoredProcCommand("SGCPDp_EliminarDocumentosArchivo"))
            {
                DataBase.AddInParameter(cmd, "@pIdDocumento", DbType.Int32, IdDocumento);
                // The scalar the procedure selects is returned, and a null result becomes 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(cmd));
            }
        }
        #endregion
    }
}
