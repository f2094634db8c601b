/*
 * Hands each company list, fetch, insert, update or delete request to one EmpresaDAO created with
 * the instance and returns its result unchanged; the int returned by the write methods is whatever
 * the DAO reports.
 */
using System.Collections.Generic;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
	public class EmpresaBL
	{
		private EmpresaDAO objEmpresaDAO = new EmpresaDAO();

		public List<Empresa> ListarEmpresa()
		{
			return new List<Empresa>(objEmpresaDAO.ListarEmpresa());
		}

		public Empresa TraerEmpresa(int IdEmpresa)
		{
			return objEmpresaDAO.TraerEmpresa(IdEmpresa);
		}

		public int InsertarEmpresa(Empresa objEmpresa)
		{
		   return objEmpresaDAO.InsertarEmpresa(objEmpresa);
		}

		public int ActualizarEmpresa(Empresa objEmpresa)
		{
			return objEmpresaDAO.ActualizarEmpresa(objEmpresa);
		}

		public int EliminarEmpresa(int IdEmpresa)
		{
			return objEmpresaDAO.EliminarEmpresa(IdEmpresa);
		}
	}
}
