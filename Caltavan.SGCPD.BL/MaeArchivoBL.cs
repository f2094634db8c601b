/*
 * Forwards MaeArchivo reads and writes to one MaeArchivoDAO built with the instance, adding
 * nothing of its own.
 */
using System.Collections.Generic;
using System.Data;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class MaeArchivoBL
	{
		private MaeArchivoDAO objMaeArchivoDAO = new MaeArchivoDAO();

        /// <summary>
        /// Returns the DAO's DataSet directly and untyped, whereas ListarMaeArchivo returns typed
        /// MaeArchivo objects copied into a new list.
        /// </summary>
        public DataSet ListarMaeArchivo2()
        {
            return objMaeArchivoDAO.ListarMaeArchivo2();
        }

		public List<MaeArchivo> ListarMaeArchivo()
		{
			return new List<MaeArchivo>(objMaeArchivoDAO.ListarMaeArchivo());
		}

		public MaeArchivo TraerMaeArchivo(int IdArchivo)
		{
			return objMaeArchivoDAO.TraerMaeArchivo(IdArchivo);
		}

		public int InsertarMaeArchivo(MaeArchivo objMaeArchivo)
		{
		   return objMaeArchivoDAO.InsertarMaeArchivo(objMaeArchivo);
		}

		public int ActualizarMaeArchivo(MaeArchivo objMaeArchivo)
		{
			return objMaeArchivoDAO.ActualizarMaeArchivo(objMaeArchivo);
		}

		public int EliminarMaeArchivo(int IdArchivo)
		{
			return objMaeArchivoDAO.EliminarMaeArchivo(IdArchivo);
		}
	}
}
