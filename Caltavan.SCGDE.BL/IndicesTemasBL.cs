/*
 * Forwards index-topic links unchanged to one IndicesTemasDAO per instance. Listing goes by
 * document id, while fetch, update and delete work on a row's own Id.
 */
using System;
using System.Collections.Generic;
using Caltavan.SCGDE.DAO;
using Caltavan.SCGDE.BE;

namespace Caltavan.SCGDE.BL {
    public class IndicesTemasBL {

        IndicesTemasDAO objIndicesTemasDAO = new IndicesTemasDAO();
        public List<IndicesTemas> ListarIndicesTemas(Int32 IdDocumento) {
            // Copying into a new list gives the caller its own list; a null sequence from the DAO
            // would make this constructor throw ArgumentNullException.
            return new List<IndicesTemas>(objIndicesTemasDAO.ListarIndicesTemas(IdDocumento));
        }

        public IndicesTemas TraerIndicesTemas(int Id) {
            return objIndicesTemasDAO.TraerIndicesTemas(Id);
        }

        public int InsertarIndicesTemas(IndicesTemas objIndicesTemas) {
            return objIndicesTemasDAO.InsertarIndicesTemas(objIndicesTemas);
        }

        public int ActualizarIndicesTemas(IndicesTemas objIndicesTemas) {
            return objIndicesTemasDAO.ActualizarIndicesTemas(objIndicesTemas);
        }

        public int EliminarIndicesTemas(int Id) {
            return objIndicesTemasDAO.EliminarIndicesTemas(Id);
        }
    }
}
