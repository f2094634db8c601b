/*
 * Maintains the topic catalogue through stored procedures: the whole list, one topic by IdTema,
 * and insert, update and delete. ReadItem maps each row into a new Temas holding IdTema and
 * Descripcion, and each write sends only those two fields.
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
    /// Data access for the topic catalogue.
    /// </summary>
    public class TemasDAO : BaseDAO
    {
        public Collection<Temas> ListarTemas()
        {
            Collection<Temas> lstTemas = new Collection<Temas>();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ListarTemas"))
            {
                // No parameters are added, so the procedure returns the full catalogue. An empty
                // catalogue gives an empty collection.
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    while (reader.Read())
                    {
                        lstTemas.Add(ReadItem(reader));
                    }
                }
            }
            return lstTemas;
        }

        /// <summary>
        /// Never null: an unknown id gives IdTema 0.
        /// </summary>
        public Temas TraerTemas(int IdTema)
        {
            Temas objTemas = new Temas();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_TraerTemas"))
            {
                DataBase.AddInParameter(comando, "@pIdTema", DbType.Int32, IdTema);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    // With no row, the default Temas created above is returned; with several rows,
                    // the last one wins.
                    while (reader.Read())
                    {
                        objTemas = ReadItem(reader);
                    }
                }
            }
            return objTemas;
        }

        private Temas ReadItem(IDataReader reader)
        {
            Temas objTemas = new Temas();
            objTemas.IdTema = (Convert.IsDBNull(reader["IdTema"]) ? 0 : Convert.ToInt32(reader["IdTema"]));
            // A NULL Descripcion becomes string.Empty. A non-text column throws
            // InvalidCastException on the (String) cast.
            objTemas.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
            return objTemas;
        }

        /// <summary>
        /// Returns the new IdTema.
        /// </summary>
        public int InsertarTemas(Temas objTemas)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_InsertarTemas"))
            {
                DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objTemas.Descripcion);
                // Only Descripcion is sent. If the procedure selects nothing, the null scalar
                // converts to 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarTemas(Temas objTemas)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ActualizarTemas"))
            {
                // IdTema picks the row and Descripcion carries its new text. The result is
                // whatever the procedure selects, or 0 when that is null.
                DataBase.AddInParameter(comando, "@pIdTema", DbType.Int32, objTemas.IdTema); DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objTemas.Descripcion);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int EliminarTemas(int IdTema)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_EliminarTemas"))
            {
                DataBase.AddInParameter(comando, "@pIdTema", DbType.Int32, IdTema);
                // The scalar the procedure selects is returned, and a null result becomes 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
