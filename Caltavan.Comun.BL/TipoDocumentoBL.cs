/*
 * Offers document types from one TipoDocumentoDAO in two forms, a DataSet and a typed List. It has
 * two parallel sets of insert, update and delete methods, and those ending in 2 call the DAO's
 * matching 2 variants. Input passes through unchanged, and results come back as the DAO gives them
 * apart from the List copy.
 */
using System.Collections.Generic;
using Caltavan.Comun.BE;
using Caltavan.Comun.DAO;
using System.Data;

namespace Caltavan.Comun.BL
{
    public class TipoDocumentoBL
    {
        TipoDocumentoDAO objTipoDocumentoDAO = new TipoDocumentoDAO();
        /// <summary>
        /// Returns the DAO's DataSet as is, without turning rows into TipoDocumento objects.
        /// </summary>
        public DataSet ListarTipoDocumento2()
        {
            return objTipoDocumentoDAO.ListarTipoDocumento2();
        }

        public List<TipoDocumento> ListarTipoDocumento()
        {
            return new List<TipoDocumento>(objTipoDocumentoDAO.ListarTipoDocumento());
        }

        public TipoDocumento TraerTipoDocumento(int IdTipoDocumento)
        {
            return objTipoDocumentoDAO.TraerTipoDocumento(IdTipoDocumento);
        }

        /// <summary>
        /// Calls InsertarTipoDocumento2, a separate DAO method from InsertarTipoDocumento. The
        /// method a caller picks decides which DAO path runs.
        /// </summary>
        public int InsertarTipoDocumento2(TipoDocumento objTipoDocumento)
        {
            return objTipoDocumentoDAO.InsertarTipoDocumento2(objTipoDocumento);
        }

        public int InsertarTipoDocumento(TipoDocumento objTipoDocumento)
        {
            return objTipoDocumentoDAO.InsertarTipoDocumento(objTipoDocumento);
        }

        public int ActualizarTipoDocumento(TipoDocumento objTipoDocumento)
        {
            return objTipoDocumentoDAO.ActualizarTipoDocumento(objTipoDocumento);
        }

        public int ActualizarTipoDocumento2(TipoDocumento objTipoDocumento)
        {
            return objTipoDocumentoDAO.ActualizarTipoDocumento2(objTipoDocumento);
        }

        public int EliminarTipoDocumento(int IdTipoDocumento)
        {
            return objTipoDocumentoDAO.EliminarTipoDocumento(IdTipoDocumento);
        }

        public int EliminarTipoDocumento2(int IdTipoDocumento)
        {
            return objTipoDocumentoDAO.EliminarTipoDocumento2(IdTipoDocumento);
        }
    }
}
