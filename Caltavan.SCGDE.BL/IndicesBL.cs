/*
 * Forwards index operations unchanged to one IndicesDAO created per instance, offering both a
 * filtered DataTable search and a typed list per document.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Caltavan.SCGDE.DAO;
using Caltavan.SCGDE.BE;

namespace Caltavan.SCGDE.BL {
    public class IndicesBL {

        IndicesDAO objIndicesDAO = new IndicesDAO();
        /// <summary>
        /// The date bounds arrive as strings and are passed on unparsed, along with the filter
        /// object and ids, so any format rule lives in the DAO.
        /// </summary>
        public DataTable Listar(string fecini, string fecfin, Indices objIndice, int idTema, int IdGerencia) {
            return objIndicesDAO.Listar(fecini, fecfin,objIndice,idTema, IdGerencia);
        }
        public List<Indices> ListarIndices(Int32 IdDocumento) {
            return new List<Indices>(objIndicesDAO.ListarIndices(IdDocumento));
        }

        /// <summary>
        /// Fetch and delete are keyed by document id, not by a separate index row id.
        /// </summary>
        public Indices TraerIndices(int IdDocumento) {
            return objIndicesDAO.TraerIndices(IdDocumento);
        }

        public int InsertarIndices(Indices objIndices) {
            return objIndicesDAO.InsertarIndices(objIndices);
        }

        public int ActualizarIndices(Indices objIndices) {
            return objIndicesDAO.ActualizarIndices(objIndices);
        }

        public int EliminarIndices(int IdDocumento) {
            return objIndicesDAO.EliminarIndices(IdDocumento);
        }
    }
}
