/*
 * Mirrors the attached-document layer for DocumentoAdjunto_Temp records: each method hands its
 * argument to one DocumentoAdjunto_TempDAO kept per instance and returns the DAO's answer, with no
 * validation in between.
 */
using System.Collections.Generic;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class DocumentoAdjunto_TempBL
	{
		private DocumentoAdjunto_TempDAO objDocumentoAdjunto_TempDAO = new DocumentoAdjunto_TempDAO();

		public List<DocumentoAdjunto_Temp> ListarDocumentoAdjunto_Temp()
		{
			return new List<DocumentoAdjunto_Temp>(objDocumentoAdjunto_TempDAO.ListarDocumentoAdjunto_Temp());
		}

        /// <summary>
        /// The parameter is named IdDocumentoAdjunto, the same key name the non-temporary layer
        /// uses, and it is passed on unchanged.
        /// </summary>
        public DocumentoAdjunto_Temp TraerDocumentoAdjunto_Temp(int IdDocumentoAdjunto)
		{
			return objDocumentoAdjunto_TempDAO.TraerDocumentoAdjunto_Temp(IdDocumentoAdjunto);
		}

		public int InsertarDocumentoAdjunto_Temp(DocumentoAdjunto_Temp objDocumentoAdjunto_Temp)
		{
		   return objDocumentoAdjunto_TempDAO.InsertarDocumentoAdjunto_Temp(objDocumentoAdjunto_Temp);
		}

		public int ActualizarDocumentoAdjunto_Temp(DocumentoAdjunto_Temp objDocumentoAdjunto_Temp)
		{
			return objDocumentoAdjunto_TempDAO.ActualizarDocumentoAdjunto_Temp(objDocumentoAdjunto_Temp);
		}

		public int EliminarDocumentoAdjunto_Temp(int IdDocumentoAdjunto)
		{
			return objDocumentoAdjunto_TempDAO.EliminarDocumentoAdjunto_Temp(IdDocumentoAdjunto);
		}
	}
}
