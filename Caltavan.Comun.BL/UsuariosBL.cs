/*
 * Serves users from one UsuariosDAO as both a complete list and an active-only list, built from
 * the same DAO call. The other methods pass requests straight to the DAO.
 */
using System;
using System.Collections.Generic;
using Caltavan.Comun.BE;
using Caltavan.Comun.DAO;

namespace Caltavan.Comun.BL
{
    public class UsuariosBL
    {
        private UsuariosDAO objUsuariosDAO = new UsuariosDAO();
        /// <summary>
        /// Returns every user, active or not.
        /// </summary>
        public List<Usuarios> ListarTodosUsuarios()
        {
            return new List<Usuarios>(objUsuariosDAO.ListarUsuarios());
        }
        public List<Usuarios> ListarUsuarios()
        {
            // Keeps only users whose Activo equals true. Of three users with one inactive, two
            // come back, and if none are active the list is empty.
            return new List<Usuarios>(objUsuariosDAO.ListarUsuarios()).FindAll(obj => obj.Activo.Equals(true));
        }
        public Usuarios TraerUsuarios(int IdUsuario)
        {
            return objUsuariosDAO.TraerUsuarios(IdUsuario);
        }
        public int InsertarUsuarios(Usuarios objUsuarios)
        {
            return objUsuariosDAO.InsertarUsuarios(objUsuarios);
        }
        public int ActualizarUsuarios(Usuarios objUsuarios)
        {
            return objUsuariosDAO.ActualizarUsuarios(objUsuarios);
        }
        public int EliminarUsuarios(int IdUsuario)
        {
            return objUsuariosDAO.EliminarUsuarios(IdUsuario);
        }
    }
}
