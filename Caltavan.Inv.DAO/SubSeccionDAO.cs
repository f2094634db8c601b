/*
 * Lists and maintains SubSeccion rows through stored procedures on the Database inherited from
 * BaseDAO. ListarSubSeccion runs the list procedure and hands the open reader to ReadListItems,
 * which turns each row into a SubSeccion. Insert, update and delete all call SP_SUBSECCIONES and
 * differ in the @pTipo value they send: 1, 2 or 3.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.ObjectModel;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Caltavan.Inv.BE;
///
/// METODOS RELACIONADOS A LA TABLA SubSeccion
/// 
namespace Caltavan.Inv.DAO
{
    public class SubSeccionDAO : BaseDAO
    {
        public Collection<SubSeccion> ListarSubSeccion()
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_SUBSECCIONES_LIST"))
            {
                // The nested using blocks dispose the reader before the command, and ReadListItems
                // has read every row by then, so the returned collection needs no open reader.
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    return ReadListItems(reader);
                }
            }
        }
        /// <summary>
        /// Returns an empty collection when there are no rows. A NULL id becomes 0 and a NULL text
        /// becomes an empty string; for example, a row with IdSeccion 4 and Seccion NULL yields
        /// IdSeccion 4 and Seccion "". Text columns are cast straight to string, so they must come
        /// back as character data.
        /// </summary>
        private Collection<SubSeccion> ReadListItems(IDataReader reader)
        {
            Collection<SubSeccion> collection = new Collection<SubSeccion>();
            while (reader.Read())
            {
                SubSeccion item = new SubSeccion();
                item.IdSubSeccion = Convert.IsDBNull(reader["IdSubSeccion"]) == true ? 0 : Convert.ToInt32(reader["IdSubSeccion"]);
                item.Descripcion = Convert.IsDBNull(reader["Descripcion"]) == true ? string.Empty : (string)reader["Descripcion"];
                item.IdSeccion = Convert.IsDBNull(reader["IdSeccion"]) == true ? 0 : Convert.ToInt32(reader["IdSeccion"]);
                item.Seccion = Convert.IsDBNull(reader["Seccion"]) == true ? string.Empty : (string)reader["Seccion"];
                collection.Add(item);
            }
            return collection;
        }
        public int InsertarSubSeccion(SubSeccion objSubSeccion)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_SUBSECCIONES"))
            {
                // The 1 in @pTipo is the only difference from ActualizarSubSeccion, which sends 2
                // with the same three fields.
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 1);
                DataBase.AddInParameter(dbCommand, "@pIdSubSeccion", DbType.Int32, objSubSeccion.IdSubSeccion);
                DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, objSubSeccion.Descripcion);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, objSubSeccion.IdSeccion);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        public int ActualizarSubSeccion(SubSeccion objSubSeccion)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_SUBSECCIONES"))
            {
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 2);
                DataBase.AddInParameter(dbCommand, "@pIdSubSeccion", DbType.Int32, objSubSeccion.IdSubSeccion);
                DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, objSubSeccion.Descripcion);
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, objSubSeccion.IdSeccion);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
        public int EliminarSubSeccion(int IdSubSeccion)
        {
            using (DbCommand dbCommand=DataBase.GetStoredProcCommand("SP_SUBSECCIONES"))
            {
                DataBase.AddInParameter(dbCommand, "@pTipo", DbType.Int32, 3);
                DataBase.AddInParameter(dbCommand, "@pIdSubSeccion", DbType.Int32, IdSubSeccion);
                // Only the id matters for this call, but an empty description and section 0 are
                // still sent so the command carries the same four parameters as the other two
                // modes.
                DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, "");
                DataBase.AddInParameter(dbCommand, "@pIdSeccion", DbType.Int32, 0);
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
