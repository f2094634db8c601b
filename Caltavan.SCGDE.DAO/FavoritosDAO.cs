/*
 * Reads and writes a user's favourite-document rows through stored procedures. The list comes back
 * as the procedure's DataTable, unmapped, while a single row is mapped field by field into a
 * Favoritos. Insert and update share AddParameters, which sends the document, date, state and
 * user; the update adds the row Id in front.
 */
using System;
using System.Data;
using System.Data.Common;
using Caltavan.SCGDE.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Caltavan.SCGDE.DAO
{
    /// <summary>
    /// Data access for the documents a user marked as favourite.
    /// </summary>
    public class FavoritosDAO : BaseDAO
    {
        /// <summary>
        /// The user's favourites with the title of each indexed document.
        /// </summary>
        public DataTable ListarFavoritos(Int32 IdUsuario)
        {
            // The empty DataSet is replaced by the one ExecuteDataSet returns. Only its first
            // table is handed back, or null when the procedure returns no result set, so callers
            // must check for null rather than for an empty table.
            DataSet ds = new DataSet();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ListarFavoritos"))
            {
                DataBase.AddInParameter(comando, "@pIdUsuario", DbType.Int32, IdUsuario);
                ds = DataBase.ExecuteDataSet(comando);
            }
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }

        /// <summary>
        /// Never null: an unknown id gives Id 0.
        /// </summary>
        public Favoritos TraerFavoritos(int Id)
        {
            Favoritos objFavoritos = new Favoritos();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_TraerFavoritos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    // With no row the fields keep their defaults; with several rows the last row's
                    // values win. A NULL Fecha becomes DateTime.MinValue and a NULL Estado becomes
                    // false.
                    while (reader.Read())
                    {
                        objFavoritos.Id = (Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]));
                        objFavoritos.IdDocumento = (Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]));
                        objFavoritos.Fecha = (Convert.IsDBNull(reader["Fecha"]) ? DateTime.MinValue : Convert.ToDateTime(reader["Fecha"]));
                        // The direct (Boolean) cast needs a bit column; any other column type
                        // throws InvalidCastException.
                        objFavoritos.Estado = (Convert.IsDBNull(reader["Estado"]) ? false : (Boolean)reader["Estado"]);
                        objFavoritos.IdUsuario = (Convert.IsDBNull(reader["IdUsuario"]) ? 0 : Convert.ToInt32(reader["IdUsuario"]));
                    }
                }
            }
            return objFavoritos;
        }

        /// <summary>
        /// Returns the new Id.
        /// </summary>
        public int InsertarFavoritos(Favoritos objFavoritos)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_InsertarFavoritos"))
            {
                AddParameters(comando, objFavoritos);
                // A null scalar becomes 0 through Convert.ToInt32.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarFavoritos(Favoritos objFavoritos)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ActualizarFavoritos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, objFavoritos.Id);
                AddParameters(comando, objFavoritos);
                // The returned number is whatever the procedure selects, or 0 when it selects
                // nothing.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        private void AddParameters(DbCommand comando, Favoritos objFavoritos)
        {
            // The update sends every field here, IdUsuario included, not only the ones that
            // changed.
            DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, objFavoritos.IdDocumento); DataBase.AddInParameter(comando, "@pFecha", DbType.DateTime, objFavoritos.Fecha); DataBase.AddInParameter(comando, "@pEstado", DbType.Boolean, objFavoritos.Estado); DataBase.AddInParameter(comando, "@pIdUsuario", DbType.Int32, objFavoritos.IdUsuario);
        }

        public int EliminarFavoritos(int Id)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_EliminarFavoritos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
