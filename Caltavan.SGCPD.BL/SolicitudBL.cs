/*
 * Routes request operations to a single SolicitudDAO: searches that return a DataSet or a
 * DataTable, and create, read, update and delete by request id, with every argument and result
 * passed through unchanged.
 */
using System.Collections.Generic;
using System.Data;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class SolicitudBL
	{
		private SolicitudDAO objSolicitudDAO = new SolicitudDAO();

        /// <summary>
        /// The five search values go to the DAO in exactly this order; deudor and letra are both
        /// strings, so swapping them still compiles.
        /// </summary>
        public DataSet BuscarExpedientesGLC(int IdGerencia, int IdTipoDocumento, int IdCartera, string deudor, string letra)
        {
            return objSolicitudDAO.BuscarExpedientesGLC(IdGerencia, IdTipoDocumento, IdCartera,deudor,letra);
        }

        public DataTable ConsultaSolicitudes(SolicitudFiltro filtro)
        {
            return objSolicitudDAO.ConsultaSolicitudes(filtro);
        }
        /// <summary>
        /// Argument order matches the DAO by position, and the three ints could be swapped without
        /// a compile error.
        /// </summary>
        public DataSet ListarSolicitudParaAtender(int idEstado, int idUsuario, int idArchivo)
        {
            return objSolicitudDAO.ListarSolicitudParaAtender(idEstado, idUsuario, idArchivo);
        }

		public List<Solicitud> ListarSolicitud()
		{
			return new List<Solicitud>(objSolicitudDAO.ListarSolicitud());
		}

		public Solicitud TraerSolicitud(int IdSolicitud)
		{
			return objSolicitudDAO.TraerSolicitud(IdSolicitud);
		}

		public int InsertarSolicitud(Solicitud objSolicitud)
		{
		   return objSolicitudDAO.InsertarSolicitud(objSolicitud);
		}

		public int ActualizarSolicitud(Solicitud objSolicitud)
		{
			return objSolicitudDAO.ActualizarSolicitud(objSolicitud);
		}

		public int EliminarSolicitud(int IdSolicitud)
		{
			return objSolicitudDAO.EliminarSolicitud(IdSolicitud);
		}
	}
}
