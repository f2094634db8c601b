/*
 * Reads and writes movement detail rows through stored procedures. The list method streams rows
 * from SP_MOVIMIENTO_DETALLE_LIST into MovimientoDetalle objects, while insert, update and delete
 * share SP_MOVIMIENTO_DETALLE and set @pTipo to 1, 2 or 3 respectively. Each write returns the
 * procedure's first value converted to int, so a procedure that selects nothing reads as 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Caltavan.Inv.BE;
///
/// METODOS RELACIONADOS A LA TABLA MovimientoDetalle
/// 
namespace Caltavan.Inv.DAO
{
    /// <summary>
    /// Works the same way as MovimientoCabeceraDAO for detail rows; each row points to its header
    /// through IdMov.
    /// </summary>
    public class MovimientoDetalleDAO:BaseDAO
    {
        /// <summary>
        /// Yields an empty collection, never null, when the procedure returns no rows; the inner
        /// using closes the reader only after ReadListItems has copied every row out.
        /// </summary>
        public Collection<MovimientoDetalle> ListarMovimientoDetalle()
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_MOVIMIENTO_DETALLE_LIST"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    return ReadListItems(reader);
                }
            }
        }
        /// <summary>
        /// NULL columns become 0 or DateTime.MinValue. A TipoMovimiento of 0 therefore also stands
        /// for a missing type.
        /// </summary>
        private Collection<MovimientoDetalle> ReadListItems(IDataReader reader)
        {
            Collection<MovimientoDetalle> collection = new Collection<MovimientoDetalle>();
            // Each column is read by name, so a result set missing any of these five columns makes
            // the indexer throw.
            while (reader.Read())
            {
                MovimientoDetalle item = new MovimientoDetalle();
                item.IdMovDetalle = Convert.IsDBNull(reader["IdMovDetalle"]) == true ? 0 : Convert.ToInt32(reader["IdMovDetalle"]);
                // A NULL IdMov becomes 0, which leaves the item with no usable link to a header.
                item.IdMov = Convert.IsDBNull(reader["IdMov"]) == true ? 0 : Convert.ToInt32(reader["IdMov"]);
                item.FechaRegistro = Convert.IsDBNull(reader["FechaRegistro"]) == true ? DateTime.MinValue : Convert.ToDateTime(reader["FechaRegistro"]);
                item.TipoMovimiento = Convert.IsDBNull(reader["TipoMovimiento"]) == true ? 0 : Convert.ToInt32(reader["TipoMovimiento"]);
                item.IdContenido = Convert.IsDBNull(reader["IdContenido"]) == true ? 0 : Convert.ToInt32(reader["IdContenido"]);
                collection.Add(item);
            }
            return collection;
        }
        /// <summary>
        /// Sends all six parameters, IdMovDetalle included, so the object's current value goes
        /// through even on insert.
        /// </summary>
        public int InsertarMovimientoDetalle(MovimientoDetalle objMovimientoDetalle)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_MOVIMIENTO_DETALLE"))
            {
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 1);
                DataBase.AddInParameter(dbCommand, "@pIdMovDetalle", DbType.Int32, objMovimientoDetalle.IdMovDetalle);
                DataBase.AddInParameter(dbCommand, "@pIdMov", DbType.Int32, objMovimientoDetalle.IdMov);
                DataBase.AddInParameter(dbCommand, "@pFechaRegistro", DbType.DateTime, objMovimientoDetalle.FechaRegistro);
                DataBase.AddInParameter(dbCommand, "@pTipoMovimiento", DbType.Int32, objMovimientoDetalle.TipoMovimiento);
                DataBase.AddInParameter(dbCommand, "@pIdContenido", DbType.Int32, objMovimientoDetalle.IdContenido);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        public int ActualizarMovimientoDetalle(MovimientoDetalle objMovimientoDetalle)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_MOVIMIENTO_DETALLE"))
            {
                // Differs from the insert only in this @pTipo value, so the two parameter lists
                // must be kept identical when a column changes.
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 2);
                DataBase.AddInParameter(dbCommand, "@pIdMovDetalle", DbType.Int32, objMovimientoDetalle.IdMovDetalle);
                DataBase.AddInParameter(dbCommand, "@pIdMov", DbType.Int32, objMovimientoDetalle.IdMov);
                // ReadListItems turns a NULL date into DateTime.MinValue, which is below the SQL
                // datetime range, so an item read that way cannot be sent back with that date
                // unchanged.
                DataBase.AddInParameter(dbCommand, "@pFechaRegistro", DbType.DateTime, objMovimientoDetalle.FechaRegistro);
                DataBase.AddInParameter(dbCommand, "@pTipoMovimiento", DbType.Int32, objMovimientoDetalle.TipoMovimiento);
                DataBase.AddInParameter(dbCommand, "@pIdContenido", DbType.Int32, objMovimientoDetalle.IdContenido);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        public int EliminarMovimientoDetalle(int IdMovDetalle)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_MOVIMIENTO_DETALLE"))
            {
                // In the delete only @pTipo and @pIdMovDetalle carry real data; IdMov,
                // TipoMovimiento and IdContenido go as 0 so the procedure still receives its full
                // parameter list.
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 3);
                DataBase.AddInParameter(dbCommand, "@pIdMovDetalle", DbType.Int32, IdMovDetalle);
                DataBase.AddInParameter(dbCommand, "@pIdMov", DbType.Int32, 0);
                // DateTime.Now is used instead of MinValue because MinValue falls outside the SQL
                // datetime range and would fail on send.
                DataBase.AddInParameter(dbCommand, "@pFechaRegistro", DbType.DateTime, DateTime.Now);
                DataBase.AddInParameter(dbCommand, "@pTipoMovimiento", DbType.Int32, 0);
                DataBase.AddInParameter(dbCommand, "@pIdContenido", DbType.Int32, 0);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
