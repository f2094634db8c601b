/*
 * Stores temporary attachment records through stored procedures, using the same pattern of
 * building, binding, running and disposing one command per call. Reads map each row into a
 * DocumentoAdjunto_Temp, using Guid.Empty, 0 or an empty string for NULL columns. Writes return
 * the procedure's scalar result as int. Lookup and delete are parameterised only by the int
 * IdDocumentoAdjunto, while insert and update also send the Guid IdDocumento_Temp.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.DAO
{
    public class DocumentoAdjunto_TempDAO : BaseDAO
    {
        /// <summary>
        /// Lists every temporary record with no filter; the reader closes before the command is
        /// disposed.
        /// </summary>
        public Collection<DocumentoAdjunto_Temp> ListarDocumentoAdjunto_Temp()
        {
            Collection<DocumentoAdjunto_Temp> collectionItem;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarTemp"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    collectionItem = ReadListItems(reader);
                }
            }

            return collectionItem;
        }

        /// <summary>
        /// Builds one DocumentoAdjunto_Temp per row; an empty result gives an empty collection
        /// rather than null.
        /// </summary>
        private Collection<DocumentoAdjunto_Temp> ReadListItems(IDataReader reader)
        {
            Collection<DocumentoAdjunto_Temp> collectionItem = new Collection<DocumentoAdjunto_Temp>();

            while (reader.Read())
            {
                DocumentoAdjunto_Temp objDocumentoAdjunto_Temp = new DocumentoAdjunto_Temp();
                // The Guid column is unboxed with a direct cast, so a non-uniqueidentifier value
                // throws; only NULL maps to Guid.Empty.
                objDocumentoAdjunto_Temp.IdDocumento_Temp = Convert.IsDBNull(reader["IdDocumento_Temp"]) ? Guid.Empty : (Guid)reader["IdDocumento_Temp"];
                objDocumentoAdjunto_Temp.Ruta = Convert.IsDBNull(reader["Ruta"]) ? string.Empty : (string)reader["Ruta"];
                objDocumentoAdjunto_Temp.NombreArchivo = Convert.IsDBNull(reader["NombreArchivo"]) ? string.Empty : (string)reader["NombreArchivo"];
                objDocumentoAdjunto_Temp.NombreInterno = Convert.IsDBNull(reader["NombreInterno"]) ? string.Empty : (string)reader["NombreInterno"];
                // Unlike the direct casts above, Convert.ToInt32 also accepts other numeric column
                // types here.
                objDocumentoAdjunto_Temp.IdDocumentoAdjunto = Convert.IsDBNull(reader["IdDocumentoAdjunto"]) ? 0 : Convert.ToInt32(reader["IdDocumentoAdjunto"]);
                collectionItem.Add(objDocumentoAdjunto_Temp);
            }

            return collectionItem;
        }

        /// <summary>
        /// Looks up by the int attachment id, not by IdDocumento_Temp. With no row returned, the
        /// result is a fresh DocumentoAdjunto_Temp rather than null.
        /// </summary>
        public DocumentoAdjunto_Temp TraerDocumentoAdjunto_Temp(int IdDocumentoAdjunto)
        {
            DocumentoAdjunto_Temp objDocumentoAdjunto_Temp = null;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_TraerTemp"))
            {
                //Agregar Parametros de Entrada
                DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, IdDocumentoAdjunto);
                

                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    objDocumentoAdjunto_Temp = ReadItem(reader);
                }
            }

            return objDocumentoAdjunto_Temp;
        }

        /// <summary>
        /// Overwrites one object for every row, so with several matching rows the last one read is
        /// what the caller gets.
        /// </summary>
        private DocumentoAdjunto_Temp ReadItem(IDataReader reader)
        {
            DocumentoAdjunto_Temp objDocumentoAdjunto_Temp = new DocumentoAdjunto_Temp();
            while (reader.Read())
            {
                objDocumentoAdjunto_Temp.IdDocumento_Temp = Convert.IsDBNull(reader["IdDocumento_Temp"]) ? Guid.Empty : (Guid)reader["IdDocumento_Temp"];
                objDocumentoAdjunto_Temp.Ruta = Convert.IsDBNull(reader["Ruta"]) ? string.Empty : (string)reader["Ruta"];
                objDocumentoAdjunto_Temp.NombreArchivo = Convert.IsDBNull(reader["NombreArchivo"]) ? string.Empty : (string)reader["NombreArchivo"];
                objDocumentoAdjunto_Temp.NombreInterno = Convert.IsDBNull(reader["NombreInterno"]) ? string.Empty : (string)reader["NombreInterno"];
                objDocumentoAdjunto_Temp.IdDocumentoAdjunto = Convert.IsDBNull(reader["IdDocumentoAdjunto"]) ? 0 : Convert.ToInt32(reader["IdDocumentoAdjunto"]);
            }
            return objDocumentoAdjunto_Temp;
        }

        /// <summary>
        /// Binds all five fields, including the caller-supplied Guid. The int result is the
        /// scalar's first column: 0 when no row is returned, and an exception if that value is
        /// DBNull.
        /// </summary>
        public int InsertarDocumentoAdjunto_Temp(DocumentoAdjunto_Temp objDocumentoAdjunto_Temp)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_InsertarTemp"))
            {

                DataBase.AddInParameter(dbCommand, "@pIdDocumento_Temp", DbType.Guid, objDocumentoAdjunto_Temp.IdDocumento_Temp);
                DataBase.AddInParameter(dbCommand, "@pRuta", DbType.String, objDocumentoAdjunto_Temp.Ruta);
                DataBase.AddInParameter(dbCommand, "@pNombreArchivo", DbType.String, objDocumentoAdjunto_Temp.NombreArchivo);
                DataBase.AddInParameter(dbCommand, "@pNombreInterno", DbType.String, objDocumentoAdjunto_Temp.NombreInterno);
                DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, objDocumentoAdjunto_Temp.IdDocumentoAdjunto);

                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        /// <summary>
        /// Sends the same five parameters as the insert to the update procedure; the result is
        /// converted the same way.
        /// </summary>
        public int ActualizarDocumentoAdjunto_Temp(DocumentoAdjunto_Temp objDocumentoAdjunto_Temp)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ActualizarTemp"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdDocumento_Temp", DbType.Guid, objDocumentoAdjunto_Temp.IdDocumento_Temp);
                DataBase.AddInParameter(dbCommand, "@pRuta", DbType.String, objDocumentoAdjunto_Temp.Ruta);
                DataBase.AddInParameter(dbCommand, "@pNombreArchivo", DbType.String, objDocumentoAdjunto_Temp.NombreArchivo);
                DataBase.AddInParameter(dbCommand, "@pNombreInterno", DbType.String, objDocumentoAdjunto_Temp.NombreInterno);
                DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, objDocumentoAdjunto_Temp.IdDocumentoAdjunto);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        /// <summary>
        /// Deletes by the int attachment id only, with no Guid bound, and returns the procedure's
        /// scalar result as int.
        /// </summary>
        public int EliminarDocumentoAdjunto_Temp(int IdDocumentoAdjunto)
        {
            using(DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_EliminarTemp"))
            {
                 DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, IdDocumentoAdjunto);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
