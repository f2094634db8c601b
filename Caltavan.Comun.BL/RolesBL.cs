/*
 * Forwards role list, lookup, insert, update and delete calls to one RolesDAO held for the
 * instance's lifetime, with no validation of its own.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;
using Caltavan.Comun.DAO;

namespace Caltavan.Comun.BL
{
    public class RolesBL
    {
        RolesDAO objRolesDAO = new RolesDAO();
        public List<Roles> ListarRoles()
        {
            // Wraps the DAO result in a new List before returning it.
            return new List<Roles>(objRolesDAO.ListarRoles());
        }
        public Roles TraerRoles(int IdRol)
        {
            return objRolesDAO.TraerRoles(IdRol);
        }
        public int InsertarRoles(Roles objRoles)
        {
            return objRolesDAO.InsertarRoles(objRoles);
        }
        public int ActualizarRoles(Roles objRoles)
        {
            return objRolesDAO.ActualizarRoles(objRoles);
        }
        public int EliminarRoles(int IdRol)
        {
            return objRolesDAO.EliminarRoles(IdRol);
        }
    }
}
