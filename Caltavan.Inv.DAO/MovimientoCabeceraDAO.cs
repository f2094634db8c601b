/*
 * Reads and writes movement header rows through stored procedures, and runs three movement
 * reports. The report methods turn a DateTime.MinValue bound into SQL NULL, fill a DataSet and
 * hand back its first table, or null when no table comes back. The list method streams rows
 * through a data reader into MovimientoCabecera objects and maps NULL columns to defaults. Insert,
 * update and delete all call SP_MOVIMIENTO_CABECERA with the same eleven parameters, and set
 * @pTipo to 1, 2 or 3 respectively.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Caltavan.Inv.BE;
///
/// METODOS RELACIONADOS A LA TABLA MovimientoCabecera
/// 
namespace Caltavan.Inv.DAO
{
    /// <summary>
    /// Declares no fields of its own; each method builds, runs and disposes its own command, so no
    /// call depends on an earlier one.
    /// </summary>
    public class MovimientoCabeceraDAO:BaseDAO
    {
        /// <summary>
        /// Seal-movement report for one unit. DateTime.MinValue, the default for an unset DateTime,
        /// means no bound on that side and is sent as SQL NULL.
        /// </summary>
        public DataTable MovimientoPrecintos(string NumeroUC,DateTime FechaInicio, DateTime FechaFin)
        {
            DataSet datos = new DataSet();

            // Typed as Object so each can hold either the DateTime bound or DBNull.Value, which
            // the parameter then sends as NULL.
            Object dtInicio = null;
            Object dtFin = null;

            // DateTime.MinValue (year 1) is below the SQL Server datetime floor of 1753-01-01, so
            // sending it as a bound would fail. DBNull keeps the bound open.
            if (FechaInicio.Equals(DateTime.MinValue))
            {
                dtInicio = DBNull.Value;
            }
            else
            {
                dtInicio = FechaInicio;
            }

            // The end bound is checked on its own, so one side can be open while the other is set;
            // for example, a set FechaInicio with a FechaFin of new DateTime() sends a real start
            // date and a NULL end date.
            if (FechaFin.Equals(DateTime.MinValue))
            {
                dtFin = DBNull.Value;
            }
            else
            {
                dtFin = FechaFin;
            }

            // ExecuteDataSet loads every row into memory, so the command can be disposed before
            // the table is read.
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_MOVIMIENTO_PRECINTO_REP"))
            {
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pFechaInicio", DbType.DateTime, dtInicio);
                DataBase.AddInParameter(dbCommand, "@pFechaFin", DbType.DateTime, dtFin);
                datos = DataBase.ExecuteDataSet(dbCommand);
            }

            // Only the first result set is returned. Null comes back when the procedure returns no
            // result set, while an empty table means no rows matched, so callers must check both.
            if (datos.Tables.Count > 0)
            {
                return datos.Tables[0];
            }
            return null;
        }
        /// <summary>
        /// Report for a single movement header by id; the same first-table-or-null rule applies.
        /// </summary>
        public DataTable Movimiento(int IdMov)
        {
            DataSet datos = new DataSet();
            // Follows the same DataSet-and-first-table path as the other reports, with no date
            // handling since only an id is sent.
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_MOVIMIENTO_REP"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdMov", DbType.Int32, IdMov);
                datos = DataBase.ExecuteDataSet(dbCommand);
            }

            if (datos.Tables.Count > 0)
            {
                return datos.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Same date handling as MovimientoPrecintos, with an added movement-type filter.
        /// TipoMovimiento is always sent as an int, so it has no NULL "any type" value on this
        /// side.
        /// </summary>
        public DataTable MovimientoUC(string NumeroUC, int TipoMovimiento, DateTime FechaInicio, DateTime FechaFin)
        {
            DataSet datos = new DataSet();

            Object dtInicio = null;
            Object dtFin = null;

            // The same MinValue-to-DBNull rule as in MovimientoPrecintos, written out again here,
            // so a change to that rule has to be made in both methods.
            if (FechaInicio.Equals(DateTime.MinValue))
            {
                dtInicio = DBNull.Value;
            }
            else
            {
                dtInicio = FechaInicio;
            }

            if (FechaFin.Equals(DateTime.MinValue))
            {
                dtFin = DBNull.Value;
            }
            else
            {
                dtFin = FechaFin;
            }

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_MOVIMIENTO_UC_REP"))
            {
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pTipoMovimiento", DbType.Int32, TipoMovimiento);
                DataBase.AddInParameter(dbCommand, "@pFechaInicio", DbType.DateTime, dtInicio);
                DataBase.AddInParameter(dbCommand, "@pFechaFin", DbType.DateTime, dtFin);
                datos = DataBase.ExecuteDataSet(dbCommand);
            }
            if (datos.Tables.Count > 0)
            {
                return datos.Tables[0];
            }
            return null;
        }
        /// <summary>
        /// Unlike the report methods, this one never returns null: a procedure with no rows yields
        /// an empty collection. It sends no parameters, so it lists every row the procedure
        /// returns.
        /// </summary>
        public Collection<MovimientoCabecera> ListarMovimientoCabecera()
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_MOVIMIENTO_CABECERA_LIST"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    // ReadListItems must copy out all rows while the reader is open; the inner
                    // using closes the reader as soon as the collection comes back.
                    return ReadListItems(reader);
                }
            }
        }
        /// <summary>
        /// A NULL date becomes DateTime.MinValue. Writing that back through Insertar or Actualizar
        /// would send a date below the SQL datetime range.
        /// </summary>
        private Collection<MovimientoCabecera> ReadListItems(IDataReader reader)
        {
            Collection<MovimientoCabecera> collection = new Collection<MovimientoCabecera>();
            // Columns are looked up by name, so the procedure's result must carry each of these
            // twelve columns; a missing one makes the indexer throw.
            while (reader.Read())
            {
                MovimientoCabecera item = new MovimientoCabecera();
                item.IdMov = Convert.IsDBNull(reader["IdMov"]) == true ? 0 : Convert.ToInt32(reader["IdMov"]);
                item.IdUnidad = Convert.IsDBNull(reader["IdUnidad"]) == true ? 0 : Convert.ToInt32(reader["IdUnidad"]);
                item.FechaRegistro = Convert.IsDBNull(reader["FechaRegistro"]) == true ? DateTime.MinValue : Convert.ToDateTime(reader["FechaRegistro"]);
                // Text columns are cast directly while integer and date columns go through
                // Convert, so a non-NULL value that is not a string throws InvalidCastException
                // here.
                item.NumeroUC = Convert.IsDBNull(reader["NumeroUC"]) == true ? string.Empty : (string)reader["NumeroUC"];
                item.PrecintoActual = Convert.IsDBNull(reader["PrecintoActual"]) == true ? string.Empty : (string)reader["PrecintoActual"];
                item.PrecintoAnterior = Convert.IsDBNull(reader["PrecintoAnterior"]) == true ? string.Empty : (string)reader["PrecintoAnterior"];
                item.IdUsuarioCrea = Convert.IsDBNull(reader["IdUsuarioCrea"]) == true ? 0 : Convert.ToInt32(reader["IdUsuarioCrea"]);
                item.UsuarioCrea = Convert.IsDBNull(reader["UsuarioCrea"]) == true ? string.Empty : (string)reader["UsuarioCrea"];
                item.IdUsuarioModifica = Convert.IsDBNull(reader["IdUsuarioModifica"]) == true ? 0 : Convert.ToInt32(reader["IdUsuarioModifica"]);
                item.UsuarioModifica = Convert.IsDBNull(reader["UsuarioModifica"]) == true ? string.Empty : (string)reader["UsuarioModifica"];
                item.FechaModifica = Convert.IsDBNull(reader["FechaModifica"]) == true ? DateTime.MinValue : Convert.ToDateTime(reader["FechaModifica"]);
                item.Estado = Convert.IsDBNull(reader["Estado"]) == true ? 0 : Convert.ToInt32(reader["Estado"]);
                collection.Add(item);
            }
            return collection;
        }
        public int InsertarMovimientoCabecera(MovimientoCabecera objMovimientoCabecera)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_MOVIMIENTO_CABECERA"))
            {
                // @pTipo picks the mode inside the shared procedure: 1 here, 2 in
                // ActualizarMovimientoCabecera, 3 in EliminarMovimientoCabecera.
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 1);
                // Every field of the object is sent, IdMov included, so an unset property goes
                // through with its default value instead of being left out.
                DataBase.AddInParameter(dbCommand, "@pIdMov", DbType.Int32, objMovimientoCabecera.IdMov);
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, objMovimientoCabecera.IdUnidad);
                DataBase.AddInParameter(dbCommand, "@pFechaRegistro", DbType.DateTime, objMovimientoCabecera.FechaRegistro);
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, objMovimientoCabecera.NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pPrecintoActual", DbType.String, objMovimientoCabecera.PrecintoActual);
                DataBase.AddInParameter(dbCommand, "@pPrecintoAnterior", DbType.String, objMovimientoCabecera.PrecintoAnterior);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioCrea", DbType.Int32, objMovimientoCabecera.IdUsuarioCrea);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioModifica", DbType.Int32, objMovimientoCabecera.IdUsuarioModifica);
                DataBase.AddInParameter(dbCommand, "@pFechaModifica", DbType.DateTime, objMovimientoCabecera.FechaModifica);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, objMovimientoCabecera.Estado);
                // The first value the procedure returns is the result; when it selects nothing,
                // Convert.ToInt32 turns the null into 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        public int ActualizarMovimientoCabecera(MovimientoCabecera objMovimientoCabecera)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_MOVIMIENTO_CABECERA"))
            {
                // Same parameter list as the insert, with only this @pTipo value differing, so
                // both methods must change together when a column is added.
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 2);
                DataBase.AddInParameter(dbCommand, "@pIdMov", DbType.Int32, objMovimientoCabecera.IdMov);
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, objMovimientoCabecera.IdUnidad);
                DataBase.AddInParameter(dbCommand, "@pFechaRegistro", DbType.DateTime, objMovimientoCabecera.FechaRegistro);
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, objMovimientoCabecera.NumeroUC);
                DataBase.AddInParameter(dbCommand, "@pPrecintoActual", DbType.String, objMovimientoCabecera.PrecintoActual);
                DataBase.AddInParameter(dbCommand, "@pPrecintoAnterior", DbType.String, objMovimientoCabecera.PrecintoAnterior);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioCrea", DbType.Int32, objMovimientoCabecera.IdUsuarioCrea);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioModifica", DbType.Int32, objMovimientoCabecera.IdUsuarioModifica);
                DataBase.AddInParameter(dbCommand, "@pFechaModifica", DbType.DateTime, objMovimientoCabecera.FechaModifica);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, objMovimientoCabecera.Estado);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        public int EliminarMovimientoCabecera(int IdMov)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_MOVIMIENTO_CABECERA"))
            {
                // In the delete only @pTipo and @pIdMov carry real data.
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 3);
                DataBase.AddInParameter(dbCommand, "@pIdMov", DbType.Int32, IdMov);
                // The remaining values are filler so the procedure receives its full parameter
                // list; the dates use DateTime.Now because DateTime.MinValue lies below the SQL
                // datetime range and would fail on send.
                DataBase.AddInParameter(dbCommand, "@pIdUnidad", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pFechaRegistro", DbType.DateTime, DateTime.Now);
                DataBase.AddInParameter(dbCommand, "@pNumeroUC", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pPrecintoActual", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pPrecintoAnterior", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioCrea", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pIdUsuarioModifica", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pFechaModifica", DbType.DateTime, DateTime.Now);
                DataBase.AddInParameter(dbCommand, "@pEstado", DbType.Int32, 0);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
