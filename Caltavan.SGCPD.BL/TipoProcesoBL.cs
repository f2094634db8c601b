/*
 * Forwards TipoProceso list, fetch, insert, update and delete calls to a TipoProcesoDAO created
 * with each instance, copying the list into a new List and returning every other DAO result
 * unchanged, with no validation added.
 */
using System.Collections.Generic;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class TipoProcesoBL
	{
		private TipoProcesoDAO objTipoProcesoDAO = new TipoProcesoDAO();

		public List<TipoProceso> ListarTipoProceso()
		{
			return new List<TipoProceso>(objTipoProcesoDAO.ListarTipoProceso());
		}

		public TipoProceso TraerTipoProceso(int IdTipoProceso)
		{
			return objTipoProcesoDAO.TraerTipoProceso(IdTipoProceso);
		}

		public int InsertarTipoProceso(TipoProceso objTipoProceso)
		{
		   return objTipoProcesoDAO.InsertarTipoProceso(objTipoProceso);
		}

		public int ActualizarTipoProceso(TipoProceso objTipoProceso)
		{
			return objTipoProcesoDAO.ActualizarTipoProceso(objTipoProceso);
		}

		public int EliminarTipoProceso(int IdTipoProceso)
		{
			return objTipoProcesoDAO.EliminarTipoProceso(IdTipoProceso);
		}
	}
}
