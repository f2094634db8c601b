/*
 * Passes assignment queries and changes straight to one AsignacionDAO held per instance, adding no
 * checks or rules of its own, so every result, row count or error comes from the DAO. The two
 * ListarAsignacion overloads differ in shape: one takes a user id and a search word and returns a
 * DataTable, while the other takes nothing and returns typed Asignacion objects.
 */
using System.Data;
using System.Collections.Generic;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.DAO;
namespace Caltavan.SGCPD.BL
{
    public class AsignacionBL
    {
        private AsignacionDAO objAsignacionDAO = new AsignacionDAO();

        public DataTable ConsultarAsignaciones(int IdPrestamo) 
        {
            return objAsignacionDAO.ConsultarAsignaciones(IdPrestamo);
        }
        public DataTable ListarAsignacion(int IdUsuario, string palabra)
        {
            return objAsignacionDAO.ListarAsignacion(IdUsuario, palabra);
        }
        public List<Asignacion> ListarAsignacion()
        {
            // Copies the DAO's sequence into a new list that belongs to the caller.
            return new List<Asignacion>(objAsignacionDAO.ListarAsignacion());
        }
        
        public Asignacion TraerAsignacion(int IdAsignacion)
        {
            return objAsignacionDAO.TraerAsignacion(IdAsignacion);
        }
        
        public int InsertarAsignacion(Asignacion objAsignacion)
        {
           return objAsignacionDAO.InsertarAsignacion(objAsignacion);
        }
        
        public int ActualizarAsignacion(Asignacion objAsignacion)
        {
            return objAsignacionDAO.ActualizarAsignacion(objAsignacion);
        }

        public int EliminarAsignacion(int IdAsignacion)
        {
            return objAsignacionDAO.EliminarAsignacion(IdAsignacion);
        }

    }
}
