/*
 * Maps attached-document records to and from stored procedures. Each public method creates, binds,
 * runs and disposes one command. Reads go through two private mappers that replace NULL ids with 0
 * and NULL text with an empty string. Writes return the procedure's scalar result converted to
 * int.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.DAO
{
    public class DocumentoAdjuntoDAO : BaseDAO
    {
        /// <summary>
        /// Lists every attached document without filters; the reader is disposed before its
        /// command.
        /// </summary>
        public Collection<DocumentoAdjunto> ListarDocumentoAdjunto()
        {
            Collection<DocumentoAdjunto> collectionItem;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarDocumentoAdjunto"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    collectionItem = ReadListItems(reader);
                }
            }

            return collectionItem;
        }

        /// <summary>
        /// Makes one DocumentoAdjunto per row in reader order; no rows give an empty collection.
        /// </summary>
        private Collection<DocumentoAdjunto> ReadListItems(IDataReader reader)
        {
            Collection<DocumentoAdjunto> collectionItem = new Collection<DocumentoAdjunto>();

            while (reader.Read())
            {
                DocumentoAdjunto objDocumentoAdjunto = new DocumentoAdjunto();
                objDocumentoAdjunto.IdDocumentoAdjunto = Convert.IsDBNull(reader["IdDocumentoAdjunto"]) ? 0 : Convert.ToInt32(reader["IdDocumentoAdjunto"]);
                objDocumentoAdjunto.IdDocumento = Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]);
                // Ruta and NombreArchivo are cast directly to string, so NULL becomes string.Empty
                // but a non-string column type throws InvalidCastException.
                objDocumentoAdjunto.Ruta = Convert.IsDBNull(reader["Ruta"]) ? string.Empty : (string)reader["Ruta"];
                objDocumentoAdjunto.NombreArchivo = Convert.IsDBNull(reader["NombreArchivo"]) ? string.Empty : (string)reader["NombreArchivo"];
                collectionItem.Add(objDocumentoAdjunto);
            }

            return collectionItem;
        }

        /// <summary>
        /// Never returns null once the call completes. When no row matches, the object keeps the
        /// values of a freshly created DocumentoAdjunto.
        /// </summary>
        public DocumentoAdjunto TraerDocumentoAdjunto(int IdDocumentoAdjunto)
        {
            DocumentoAdjunto objDocumentoAdjunto = null;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_TraerDocumentoAdjunto"))
            {
                //Agregar Parametros de Entrada
                DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, IdDocumentoAdjunto);


                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    objDocumentoAdjunto = ReadItem(reader);
                }
            }

            return objDocumentoAdjunto;
        }

        /// <summary>
        /// Copies each row over the same object, so only the last row read survives when the
        /// procedure returns more than one.
        /// </summary>
        private DocumentoAdjunto ReadItem(IDataReader reader)
        {
            DocumentoAdjunto objDocumentoAdjunto = new DocumentoAdjunto();
            while (reader.Read())
            {
                objDocumentoAdjunto.IdDocumentoAdjunto = Convert.IsDBNull(reader["IdDocumentoAdjunto"]) ? 0 : Convert.ToInt32(reader["IdDocumentoAdjunto"]);
                objDocumentoAdjunto.IdDocumento = Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]);
                objDocumentoAdjunto.Ruta = Convert.IsDBNull(reader["Ruta"]) ? string.Empty : (string)reader["Ruta"];
                objDocumentoAdjunto.NombreArchivo = Convert.IsDBNull(reader["NombreArchivo"]) ? string.Empty : (string)reader["NombreArchivo"];
            }
            return objDocumentoAdjunto;
        }

        /// <summary>
        /// Sends the id with the other three fields. The result is the first column of the first
        /// row: Convert.ToInt32 gives 0 when no row comes back (null) and throws on DBNull.
        /// </summary>
        public int InsertarDocumentoAdjunto(DocumentoAdjunto objDocumentoAdjunto)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_InsertarDocumentoAdjunto"))
            {

                DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, objDocumentoAdjunto.IdDocumentoAdjunto);
                DataBase.AddInParameter(dbCommand, "@pIdDocumento", DbType.Int32, objDocumentoAdjunto.IdDocumento);
                DataBase.AddInParameter(dbCommand, "@pRuta", DbType.String, objDocumentoAdjunto.Ruta);
                DataBase.AddInParameter(dbCommand, "@pNombreArchivo", DbType.String, objDocumentoAdjunto.NombreArchivo);

                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        /// <summary>
        /// Binds the same four parameters as InsertarDocumentoAdjunto, but to the update procedure;
        /// the result is converted the same way.
        /// </summary>
        public int ActualizarDocumentoAdjunto(DocumentoAdjunto objDocumentoAdjunto)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ActualizarDocumentoAdjunto"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, objDocumentoAdjunto.IdDocumentoAdjunto);
                DataBase.AddInParameter(dbCommand, "@pIdDocumento", DbType.Int32, objDocumentoAdjunto.IdDocumento);
                DataBase.AddInParameter(dbCommand, "@pRuta", DbType.String, objDocumentoAdjunto.Ruta);
                DataBase.AddInParameter(dbCommand, "@pNombreArchivo", DbType.String, objDocumentoAdjunto.NombreArchivo);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        /// <summary>
        /// Deletes by the attachment id alone and returns the scalar result as int.
        /// </summary>
        public int EliminarDocumentoAdjunto(int IdDocumentoAdjunto)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_EliminarDocumentoAdjunto"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdDocumentoAdjunto", DbType.Int32, IdDocumentoAdjunto);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
