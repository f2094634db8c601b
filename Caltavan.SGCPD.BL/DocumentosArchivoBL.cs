/*
 * Fronts DocumentosArchivoDAO for archive documents: create, read, update and delete by integer
 * id, lookup by a number string, a filtered search returning a DataTable, and two checks keyed by
 * a tramite id. Every method except RevisarDocSTD uses the DAO held in the field, and each call's
 * result, including any exception, comes from the DAO untouched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
    public class DocumentosArchivoBL
    {
        private DocumentosArchivoDAO objDocumentosArchivoDAO = new DocumentosArchivoDAO();

        public int RevisarDocSTD(int idtramite, string sumilla, string numero, DateTime fecha)
        {
            // Builds a separate DAO for this call instead of using objDocumentosArchivoDAO, so
            // nothing the field's DAO instance holds between calls is shared with it.
            DocumentosArchivoDAO obj = new DocumentosArchivoDAO();
            return obj.RevisarDocSTD(idtramite, sumilla, numero, fecha);
        }
        /// <summary>
        /// Returns the DAO's bool as it comes; nothing is cached, so each call reaches the DAO.
        /// </summary>
        public bool verificarDocGLC(int idTramite)
        {
            return objDocumentosArchivoDAO.verificarDocGLC(idTramite);
        }
        public DataTable ConsultaDocumentos(DocumentosArchivoFiltro filtro)
        {
            return objDocumentosArchivoDAO.ConsultaDocumentos(filtro);
        }

        public List<DocumentosArchivo> ListarDocumentosArchivo()
        {
            return new List<DocumentosArchivo>(objDocumentosArchivoDAO.ListarDocumentosArchivo());
        }

        public DocumentosArchivo TraerDocumentosArchivoxNumero(string numero)
        {
            return objDocumentosArchivoDAO.TraerDocumentosArchivoxNumero(numero);
        }

        public DocumentosArchivo TraerDocumentosArchivo(int IdDocumento)
        {
            return objDocumentosArchivoDAO.TraerDocumentosArchivo(IdDocumento);
        }

        public int InsertarDocumentosArchivo(DocumentosArchivo objDocumentosArchivo)
        {
           return objDocumentosArchivoDAO.InsertarDocumentosArchivo(objDocumentosArchivo);
        }

        public int ActualizarDocumentosArchivo(DocumentosArchivo objDocumentosArchivo)
        {
            return objDocumentosArchivoDAO.ActualizarDocumentosArchivo(objDocumentosArchivo);
        }

        public int EliminarDocumentosArchivo(int IdDocumento)
        {
            return objDocumentosArchivoDAO.EliminarDocumentosArchivo(IdDocumento);
        }

    }
}
