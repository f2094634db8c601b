/*
 * Reads and writes TipoProceso records through named stored procedures, using the DataBase object
 * inherited from BaseDAO. Each public method builds a stored-procedure command, adds its input
 * parameters and runs it, and using blocks dispose the command and any reader before the method
 * returns. The two queries pass their open reader to a private mapper that turns rows into
 * TipoProceso objects. Insert, update and delete return whatever single value the procedure
 * yields, converted to int.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.Data.Common;

using Caltavan.SGCPD.BE;

namespace Caltavan.SGCPD.DAO
{
    public class TipoProcesoDAO : BaseDAO
    {
        /// <summary>
        /// Returns every row the list procedure yields, in reader order; an empty result gives an
        /// empty collection, never null.
        /// </summary>
        public Collection<TipoProceso> ListarTipoProceso()
        {
            Collection<TipoProceso> colTipoProceso;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ListarTipoProceso"))
            {
                using (IDataReader dataReader = DataBase.ExecuteReader(dbCommand))
                {
                    // The reader is fully consumed inside the using block, so the collection stays
                    // usable after the reader is disposed.
                    colTipoProceso = ReadListItems(dataReader);
                }
            }
            return colTipoProceso;
        }

        private Collection<TipoProceso> ReadListItems(IDataReader reader)
        {
            Collection<TipoProceso> colTipoProceso = new Collection<TipoProceso>();

            while (reader.Read())
            {
                TipoProceso objTipoProceso = new TipoProceso();
                // A null id becomes 0 and a null description becomes an empty string, so callers
                // never receive DBNull.
                objTipoProceso.IdTipoProceso  = Convert.IsDBNull(reader["IdTipoProceso"]) ? 0 : Convert.ToInt32(reader["IdTipoProceso"]);
                objTipoProceso.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (string)reader["Descripcion"];
                colTipoProceso.Add(objTipoProceso);
            }

            return colTipoProceso;
        }

        /// <summary>
        /// ReadItem always creates an object, so when no row matches, the caller gets a TipoProceso
        /// with default field values instead of null.
        /// </summary>
        public TipoProceso TraerTipoProceso(int IdTipoProceso)
        {
            TipoProceso objTipoProceso = null;

            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_TraerTipoProceso"))
            {
                DataBase.AddInParameter(dbCommand,"@pIdTipoProceso", DbType.Int32, IdTipoProceso);

                using (IDataReader dataReader = DataBase.ExecuteReader(dbCommand))
                {
                    objTipoProceso= ReadItem(dataReader);
                }
            }
            return objTipoProceso;
        }

        private TipoProceso ReadItem(IDataReader reader)
        {
            TipoProceso objTipoProceso = new TipoProceso();
            // All rows are read, so if the procedure returns several, only the last row's values
            // remain.
            while (reader.Read())
            {
            	objTipoProceso.IdTipoProceso  = Convert.IsDBNull(reader["IdTipoProceso"]) ? 0 : Convert.ToInt32( reader["IdTipoProceso"]);
	            objTipoProceso.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (string)reader["Descripcion"];
            }
            return  objTipoProceso;
        }

        public int InsertarTipoProceso(TipoProceso objTipoProceso)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_InsertarTipoProceso"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdTipoProceso", DbType.Int32, objTipoProceso.IdTipoProceso);
	            DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, objTipoProceso.Descripcion);                

                // The first column of the first row is converted to int; if the call yields null,
                // Convert.ToInt32 returns 0.
                return  Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        public int ActualizarTipoProceso(TipoProceso objTipoProceso)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_ActualizarTipoProceso"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdTipoProceso", DbType.Int32, objTipoProceso.IdTipoProceso);
	            DataBase.AddInParameter(dbCommand, "@pDescripcion", DbType.String, objTipoProceso.Descripcion);                

                // Same result rule as the insert: the procedure's single value is converted to
                // int.
                return  Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }

        public int EliminarTipoProceso(int IdTipoProceso)
        {
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SGCPDp_EliminarTipoProceso"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdTipoProceso", DbType.Int32, IdTipoProceso);                

                // Same result rule as the insert: a null result becomes 0.
                return  Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }
        }
    }
}
