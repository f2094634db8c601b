/*
 * Forwards topic operations unchanged to one TemasDAO created per instance, with no validation of
 * ids or objects.
 */
using System.Collections.Generic;
using Caltavan.SCGDE.DAO;
using Caltavan.SCGDE.BE;

namespace Caltavan.SCGDE.BL {
    public class TemasBL {

        TemasDAO objTemasDAO = new TemasDAO();
        public List<Temas> ListarTemas() {
            // Takes no filter, so the whole set the DAO returns is copied into a fresh list the
            // caller may modify.
            return new List<Temas>(objTemasDAO.ListarTemas());
        }

        public Temas TraerTemas(int IdTema) {
            return objTemasDAO.TraerTemas(IdTema);
        }

        public int InsertarTemas(Temas objTemas) {
            return objTemasDAO.InsertarTemas(objTemas);
        }

        public int ActualizarTemas(Temas objTemas) {
            return objTemasDAO.ActualizarTemas(objTemas);
        }

        public int EliminarTemas(int IdTema) {
            return objTemasDAO.EliminarTemas(IdTema);
        }
    }
}
