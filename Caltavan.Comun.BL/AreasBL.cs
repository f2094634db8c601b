/*
 * Passes area list, lookup, insert, update and delete requests straight through to one AreasDAO,
 * adding no checks of its own.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;
using Caltavan.Comun.DAO;

namespace Caltavan.Comun.BL
{
    public class AreasBL
    {
        /// <summary>
        /// Each AreasBL instance creates its own AreasDAO, so callers need no setup before calling
        /// any method.
        /// </summary>
        private AreasDAO objAreasDAO = new AreasDAO();
        public List<BE.Areas> ListarAreas()
        {
            // Copies the DAO result into a new List before returning it.
            return new List<Areas>(objAreasDAO.ListarAreas());
        }
        public BE.Areas TraerAreas(int IdArea)
        {
            return objAreasDAO.TraerAreas(IdArea);
        }
        public int InsertarAreas(BE.Areas objAreas)
        {
            return objAreasDAO.InsertarAreas(objAreas);
        }
        public int ActualizarAreas(BE.Areas objAreas)
        {
            return objAreasDAO.ActualizarAreas(objAreas);
        }
        public int EliminarAreas(int IdArea)
        {
            return objAreasDAO.EliminarAreas(IdArea);
        }
    }
}
