/*
 * Links documents to topics through stored procedures, one row per document-topic pair, each with
 * its own Id. ReadItem maps each row into a new IndicesTemas, both for the list by document and
 * for the single read by Id. The writes send only the ids, so the topic name Tema is read back but
 * never written.
 */
using System;
using System.Data;
using System.Data.Common;
using Caltavan.SCGDE.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.SCGDE.DAO
{
    /// <summary>
    /// Data access for the topics of an indexed document; lists carry the topic's name.
    /// </summary>
    public class IndicesTemasDAO : BaseDAO
    {
        public Collection<IndicesTemas> ListarIndicesTemas(Int32 IdDocumento)
        {
            Collection<IndicesTemas> lstIndicesTemas = new Collection<IndicesTemas>();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ListarIndicesTemas"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, IdDocumento);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    while (reader.Read())
                    {
                        // An unknown document gives an empty collection, not null.
                        lstIndicesTemas.Add(ReadItem(reader));
                    }
                }
            }
            return lstIndicesTemas;
        }

        /// <summary>
        /// Never null: an unknown id gives Id 0.
        /// </summary>
        public IndicesTemas TraerIndicesTemas(int Id)
        {
            IndicesTemas objIndicesTemas = new IndicesTemas();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_TraerIndicesTemas"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    // With several rows the last one wins. With none, the default object created
                    // above is returned, so Id stays 0.
                    while (reader.Read())
                    {
                        objIndicesTemas = ReadItem(reader);
                    }
                }
            }
            return objIndicesTemas;
        }

        private IndicesTemas ReadItem(IDataReader reader)
        {
            IndicesTemas objIndicesTemas = new IndicesTemas();
            objIndicesTemas.Id = (Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]));
            objIndicesTemas.IdDocumento = (Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]));
            objIndicesTemas.IdTema = (Convert.IsDBNull(reader["IdTema"]) ? 0 : Convert.ToInt32(reader["IdTema"]));
            // Tema is cast with (String), so the procedures must return it as text; a NULL gives
            // string.Empty.
            objIndicesTemas.Tema = (Convert.IsDBNull(reader["Tema"]) ? string.Empty : (String)reader["Tema"]);
            return objIndicesTemas;
        }

        /// <summary>
        /// Returns the new Id.
        /// </summary>
        public int InsertarIndicesTemas(IndicesTemas objIndicesTemas)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_InsertarIndicesTemas"))
            {
                // Only IdDocumento and IdTema are sent. This method makes no duplicate check, so a
                // repeated pair reaches the procedure like any other.
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, objIndicesTemas.IdDocumento); DataBase.AddInParameter(comando, "@pIdTema", DbType.Int32, objIndicesTemas.IdTema);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarIndicesTemas(IndicesTemas objIndicesTemas)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ActualizarIndicesTemas"))
            {
                // The update sends the row Id plus both ids. It returns whatever the procedure
                // selects, or 0 if it selects nothing.
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, objIndicesTemas.Id); DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, objIndicesTemas.IdDocumento); DataBase.AddInParameter(comando, "@pIdTema", DbType.Int32, objIndicesTemas.IdTema);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int EliminarIndicesTemas(int Id)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_EliminarIndicesTemas"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                // The returned number is whatever the procedure selects, and a null result becomes
                // 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
