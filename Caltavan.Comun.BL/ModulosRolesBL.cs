/*
 * Hands module-role list, lookup, insert, update and delete calls unchanged to one ModulosRolesDAO
 * and returns its results, including the int each write returns.
 */
using System.Collections.Generic;
using Caltavan.Comun.DAO;
using Caltavan.Comun.BE;

namespace Caltavan.Comun.BL
{
    public class ModulosRolesBL
    {
        /// <summary>
        /// Created with the BL instance, so each ModulosRolesBL uses its own DAO object.
        /// </summary>
        ModulosRolesDAO objModulosRolesDAO = new ModulosRolesDAO();
        public List<ModulosRoles> ListarModulosRoles()
        {
            // The DAO result is copied into a new List before it is returned.
            return new List<ModulosRoles>(objModulosRolesDAO.ListarModulosRoles());

        }
        public ModulosRoles TraerModulosRoles(int Id)
        {
            return objModulosRolesDAO.TraerModulosRoles(Id);

        }
        public int InsertarModulosRoles(ModulosRoles objModulosRoles)
        {
            return objModulosRolesDAO.InsertarModulosRoles(objModulosRoles);

        }
        public int ActualizarModulosRoles(ModulosRoles objModulosRoles)
        {
            return objModulosRolesDAO.ActualizarModulosRoles(objModulosRoles);

        }
        public int EliminarModulosRoles(int Id)
        {
            return objModulosRolesDAO.EliminarModulosRoles(Id);

        }
    }
}
