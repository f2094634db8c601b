/*
 * Reads, searches and writes document indexes through stored procedures. Reads map each row
 * through ReadItem into a new Indices, and the search hands back the procedure's DataTable as it
 * is. Writes share AddParameters for type, area, title, keywords, recipient, issuer and number.
 * The insert and update add the date themselves, because the search also calls AddParameters and
 * sends a date range instead of a single date. The update sends the insert's parameters with
 * IdDocumento in front.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Caltavan.SCGDE.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.SCGDE.DAO
{
    /// <summary>
    /// Data access for the index of a document (its title, type, area, date and parties), keyed by
    /// IdDocumento.
    /// </summary>
    public class IndicesDAO : BaseDAO
    {
        /// <summary>
        /// Searches the indexes. The dates come as dd/MM/yyyy text and an empty text leaves that bound
        /// open; the fields of objIndice that are set, the topic and the department narrow the result,
        /// 0 and empty texts filter nothing.
        /// </summary>
        public DataTable Listar(string fecini, string fecfin, Indices objIndice, int idTema, int IdGerencia)
        {
            DataSet ds = new DataSet();
            // ParseExact with the invariant culture accepts only a two-digit day, a two-digit
            // month and a four-digit year separated by slashes, whatever the server's culture is.
            // Any other text, or an impossible day such as 31 in a 30-day month, throws
            // FormatException before the command is built. A null or empty text becomes DBNull
            // instead.
            object objInicio = String.IsNullOrEmpty(fecini) ? DBNull.Value : (object)DateTime.ParseExact(fecini, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            object objFin = String.IsNullOrEmpty(fecfin) ? DBNull.Value : (object)DateTime.ParseExact(fecfin, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ListarIndicesBusqueda"))
            {
                // The parsed values carry a time of 00:00, so the end bound is the start of that
                // day, not its end.
                DataBase.AddInParameter(comando, "@pFechaInicio", DbType.DateTime, objInicio);
                DataBase.AddInParameter(comando, "@pFechaFin", DbType.DateTime, objFin);
                DataBase.AddInParameter(comando, "@pIdTema", DbType.Int32, idTema);
                DataBase.AddInParameter(comando, "@pIdGerencia", DbType.Int32, IdGerencia);
                // objIndice must not be null. Its IdDocumento is sent as one more filter, while
                // its Fecha is not sent at all.
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, objIndice.IdDocumento);
                AddParameters(comando, objIndice);
                ds = DataBase.ExecuteDataSet(comando);
            }
            // Only the first table is returned, or null when the procedure returns no result set.
            if (ds.Tables.Count > 0) return ds.Tables[0];
            return null;
        }

        public Collection<Indices> ListarIndices(Int32 IdDocumento)
        {
            Collection<Indices> lstIndices = new Collection<Indices>();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ListarIndices"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, IdDocumento);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    while (reader.Read())
                    {
                        // ReadItem builds a fresh object for each row, so the entries are
                        // independent. An unknown document gives an empty collection.
                        lstIndices.Add(ReadItem(reader));
                    }
                }
            }
            return lstIndices;
        }

        /// <summary>
        /// Never null: an unknown document gives IdDocumento 0.
        /// </summary>
        public Indices TraerIndices(int IdDocumento)
        {
            Indices objIndices = new Indices();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_TraerIndices"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, IdDocumento);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    // Each row replaces objIndices with a new object, so the last row wins. With
                    // no row, the default Indices created above is returned.
                    while (reader.Read())
                    {
                        objIndices = ReadItem(reader);
                    }
                }
            }
            return objIndices;
        }

        private Indices ReadItem(IDataReader reader)
        {
            Indices objIndices = new Indices();
            // NULL numbers become 0, NULL texts become string.Empty and a NULL Fecha becomes
            // DateTime.MinValue. Text columns are cast with (String) and throw
            // InvalidCastException if the column is of another type.
            objIndices.IdDocumento = (Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]));
            objIndices.IdTipo = (Convert.IsDBNull(reader["IdTipo"]) ? 0 : Convert.ToInt32(reader["IdTipo"]));
            objIndices.Tipo = (Convert.IsDBNull(reader["Tipo"]) ? string.Empty : (String)reader["Tipo"]);
            objIndices.IdArea = (Convert.IsDBNull(reader["IdArea"]) ? 0 : Convert.ToInt32(reader["IdArea"]));
            objIndices.Area = (Convert.IsDBNull(reader["Area"]) ? string.Empty : (String)reader["Area"]);
            objIndices.Titulo = (Convert.IsDBNull(reader["Titulo"]) ? string.Empty : (String)reader["Titulo"]);
            objIndices.Fecha = (Convert.IsDBNull(reader["Fecha"]) ? DateTime.MinValue : Convert.ToDateTime(reader["Fecha"]));
            objIndices.PalabrasClave = (Convert.IsDBNull(reader["PalabrasClave"]) ? string.Empty : (String)reader["PalabrasClave"]);
            objIndices.Destinatario = (Convert.IsDBNull(reader["Destinatario"]) ? string.Empty : (String)reader["Destinatario"]);
            objIndices.Emisor = (Convert.IsDBNull(reader["Emisor"]) ? string.Empty : (String)reader["Emisor"]);
            objIndices.Numero = (Convert.IsDBNull(reader["Numero"]) ? string.Empty : (String)reader["Numero"]);
            return objIndices;
        }

        /// <summary>
        /// Returns the new IdDocumento.
        /// </summary>
        public int InsertarIndices(Indices objIndices)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_InsertarIndices"))
            {
                AddParameters(comando, objIndices);
                DataBase.AddInParameter(comando, "@pFecha", DbType.DateTime, objIndices.Fecha);
                // No IdDocumento is sent. The result is the first column of the first selected
                // row, or 0 when that is null.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarIndices(Indices objIndices)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ActualizarIndices"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, objIndices.IdDocumento);
                AddParameters(comando, objIndices);
                DataBase.AddInParameter(comando, "@pFecha", DbType.DateTime, objIndices.Fecha);
                // The returned number is whatever the procedure selects, or 0 if it selects
                // nothing.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        private void AddParameters(DbCommand comando, Indices objIndices)
        {
            DataBase.AddInParameter(comando, "@pIdTipo", DbType.Int32, objIndices.IdTipo); DataBase.AddInParameter(comando, "@pIdArea", DbType.Int32, objIndices.IdArea); DataBase.AddInParameter(comando, "@pTitulo", DbType.String, objIndices.Titulo);
            DataBase.AddInParameter(comando, "@pPalabrasClave", DbType.String, objIndices.PalabrasClave); DataBase.AddInParameter(comando, "@pDestinatario", DbType.String, objIndices.Destinatario); DataBase.AddInParameter(comando, "@pEmisor", DbType.String, objIndices.Emisor); DataBase.AddInParameter(comando, "@pNumero", DbType.String, objIndices.Numero);
        }

        public int EliminarIndices(int IdDocumento)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_EliminarIndices"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, IdDocumento);
                // The scalar the procedure selects is returned, and a null result becomes 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
