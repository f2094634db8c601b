/*
 * Gives callers the Gerencia create, read, update and delete operations by passing each one
 * straight to a GerenciaDAO created once per instance; ListarGerencia copies the DAO's sequence
 * into a new List, and the other four return the DAO's value as received.
 */
using System.Collections.Generic;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class GerenciaBL
	{
		private GerenciaDAO objGerenciaDAO = new GerenciaDAO();

		public List<Gerencia> ListarGerencia()
		{
			return new List<Gerencia>(objGerenciaDAO.ListarGerencia());
		}

		public Gerencia TraerGerencia(int IdGerencia)
		{
			return objGerenciaDAO.TraerGerencia(IdGerencia);
		}

		public int InsertarGerencia(Gerencia objGerencia)
		{
		   return objGerenciaDAO.InsertarGerencia(objGerencia);
		}

		public int ActualizarGerencia(Gerencia objGerencia)
		{
			return objGerenciaDAO.ActualizarGerencia(objGerencia);
		}

		public int EliminarGerencia(int IdGerencia)
		{
			return objGerenciaDAO.EliminarGerencia(IdGerencia);
		}
	}
}
