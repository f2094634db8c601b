/*
 * Forwards listing, fetching, inserting, updating and deleting of attached documents to a single
 * DocumentoAdjuntoDAO created with each instance, returning the DAO's values unchanged; the only
 * work done here is copying the list result into a fresh List.
 */
using System.Collections.Generic;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class DocumentoAdjuntoBL
	{
		private DocumentoAdjuntoDAO objDocumentoAdjuntoDAO = new DocumentoAdjuntoDAO();

		public List<DocumentoAdjunto> ListarDocumentoAdjunto()
		{
			// The List constructor throws ArgumentNullException if the DAO returns null.
			return new List<DocumentoAdjunto>(objDocumentoAdjuntoDAO.ListarDocumentoAdjunto());
		}

		public DocumentoAdjunto TraerDocumentoAdjunto(int IdDocumentoAdjunto)
		{
			return objDocumentoAdjuntoDAO.TraerDocumentoAdjunto(IdDocumentoAdjunto);
		}

		public int InsertarDocumentoAdjunto(DocumentoAdjunto objDocumentoAdjunto)
		{
		   return objDocumentoAdjuntoDAO.InsertarDocumentoAdjunto(objDocumentoAdjunto);
		}

		public int ActualizarDocumentoAdjunto(DocumentoAdjunto objDocumentoAdjunto)
		{
			return objDocumentoAdjuntoDAO.ActualizarDocumentoAdjunto(objDocumentoAdjunto);
		}

		public int EliminarDocumentoAdjunto(int IdDocumentoAdjunto)
		{
			return objDocumentoAdjuntoDAO.EliminarDocumentoAdjunto(IdDocumentoAdjunto);
		}
	}
}
