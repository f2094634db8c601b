/*
 * Forwards module requests to one ModulosDAO. Its only logic is the application filter, which
 * reuses the parameterless listing and narrows the result in memory.
 */
using System;
using System.Collections.Generic;
using Caltavan.Comun.DAO;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public class ModulosBL
    {
        ModulosDAO objModulosDAO = new ModulosDAO();
        public List<Modulos> ListarModulos(string Aplicacion)
        {

            // Reads the full module list from the DAO on every call, then filters it.
            List<Modulos> ListaModulos = this.ListarModulos();
            // string.Equals is exact and case-sensitive, so with Aplicacion "Ventas" a module
            // tagged "ventas" is dropped. A null argument matches nothing, which yields an empty
            // list.
            ListaModulos = ListaModulos.FindAll(objModulo => objModulo.Aplicacion.Equals(Aplicacion));
            return ListaModulos;


        }
        public List<Modulos> ListarModulos()
        {
            return new List<Modulos>(objModulosDAO.ListarModulos());

        }
        public Modulos TraerModulos(int Id)
        {
            return objModulosDAO.TraerModulos(Id);

        }
        public int InsertarModulos(Modulos objModulos)
        {
            return objModulosDAO.InsertarModulos(objModulos);

        }
        public int ActualizarModulos(Modulos objModulos)
        {
            return objModulosDAO.ActualizarModulos(objModulos);

        }
        public int EliminarModulos(int Id)
        {
            return objModulosDAO.EliminarModulos(Id);

        }
    }
}
