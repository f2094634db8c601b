/*
 * Wraps ParametrosDAO for parameter records and adds one filter over the full list, by group.
 */
using System;
using System.Collections.Generic;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class ParametrosBL
	{
		private ParametrosDAO objParametrosDAO = new ParametrosDAO();

		public List<Parametros> ListarParametrosxTipo(string Tipo)
		{
            // Loads every parameter, then keeps those whose Grupo equals Tipo by Equals; for
            // example, Tipo "A" over groups A, B, A yields the two A entries. The filtering
            // happens in memory on each call.
            List<Parametros> lista = new List<Parametros>(objParametrosDAO.ListarParametros());
            return lista.FindAll(delegate(Parametros obj) { return obj.Grupo.Equals(Tipo); });
		}
        public List<Parametros> ListarParametros()
        {
            return new List<Parametros>(objParametrosDAO.ListarParametros());
        }

		public Parametros TraerParametros(int Id)
		{
			return objParametrosDAO.TraerParametros(Id);
		}

		public int InsertarParametros(Parametros objParametros)
		{
		   return objParametrosDAO.InsertarParametros(objParametros);
		}

		public int ActualizarParametros(Parametros objParametros)
		{
			return objParametrosDAO.ActualizarParametros(objParametros);
		}

		public int EliminarParametros(int Id)
		{
			return objParametrosDAO.EliminarParametros(Id);
		}
	}
}
