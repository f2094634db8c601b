/*
 * Reads and writes fondo documental records through stored procedures run by DataBase. The list
 * and get methods execute a reader procedure and pass the reader to a private mapper, which builds
 * FondoDocumental objects and turns database NULLs into 0 or an empty string. Insert, update and
 * delete all call SP_FONDODOCUMENTAL and pick the operation with @pTipo 1, 2 or 3. Each of them
 * returns the first column of the first result row as an int. Commands and readers are disposed by
 * their using blocks before any result leaves a method.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using Caltavan.Inv.BE;


namespace Caltavan.Inv.DAO
{
    public class FondoDocumentalDAO: BaseDAO
    {

        // Lista todos los fondos documentales
        public Collection<FondoDocumental> ListarFondoDocumental()
        {
            Collection<FondoDocumental> collection;
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SP_FONDODOCUMENTAL_LIST"))
            {
                // ReadListItems reads every row before the reader is disposed, so the returned
                // items are plain objects already filled from the data.
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    collection = ReadListItems(reader);
                }
            }
            return collection;
        }


        private Collection<FondoDocumental> ReadListItems(IDataReader reader)
        {
            Collection<FondoDocumental> collection = new Collection<FondoDocumental>();
            // Items keep the order in which the procedure returns the rows. A result with no rows
            // gives an empty collection, not null.
            while (reader.Read())
            {
                FondoDocumental item = new FondoDocumental
                {
                    IdFondoDoc = Convert.IsDBNull(reader["IdFondoDoc"]) ? 0 : Convert.ToInt32(reader["IdFondoDoc"]),
                    Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (string)reader["Descripcion"]
                };
                collection.Add(item);
            }
            return collection;
        }



        // Busca un fondo documental por su codigo
        public FondoDocumental TraerFondoDocumental(int IdFondoDoc)
        {
            FondoDocumental objFondoDocumental = null;
            // The procedure must accept @pIdFondoDoc and return IdFondoDoc and Descripcion.
            using (DbCommand comando = DataBase.GetStoredProcCommand("SP_FONDODOCUMENTAL_GET"))
            {
                DataBase.AddInParameter(comando, "@pIdFondoDoc", DbType.Int32, IdFondoDoc);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    // ReadItem never returns null, so this method returns an object even when no
                    // row matches the id; the null set above is always replaced.
                    objFondoDocumental = ReadItem(reader);
                }
            }
            return objFondoDocumental;
        }



        private FondoDocumental ReadItem(IDataReader reader)
        {
            FondoDocumental objFondoDocumental = new FondoDocumental();
            // Each row overwrites the same object, so with several rows the last one wins. With no
            // rows the object comes back as constructed, with no property taken from the data.
            while (reader.Read())
            {
                objFondoDocumental.IdFondoDoc = Convert.IsDBNull(reader["IdFondoDoc"]) ? 0 : Convert.ToInt32(reader["IdFondoDoc"]);
                objFondoDocumental.Descripcion = Convert.IsDBNull(reader["Descripcion"]) ? String.Empty : (string)reader["Descripcion"];
            }
            return objFondoDocumental;
        }



        // Inserta un fondo documental
        public int InsertarFondoDocumental(FondoDocumental objFondoDoc)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SP_FONDODOCUMENTAL"))
            {
                // @pTipo 1 selects insert in the shared SP_FONDODOCUMENTAL procedure; update uses
                // 2 and delete uses 3.
                DataBase.AddInParameter(comando, "@pTipo", DbType.Int32, 1);
                DataBase.AddInParameter(comando, "@pIdFondoDoc", DbType.Int32, objFondoDoc.IdFondoDoc);
                DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objFondoDoc.Descripcion);
                // ExecuteScalar yields the first column of the first row. If the procedure returns
                // no rows, the null result converts to 0, while a DBNull value makes
                // Convert.ToInt32 throw.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }



        // Actualiza un fondo documental
        public int ActualizarFondoDocumental(FondoDocumental objFondoDoc)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SP_FONDODOCUMENTAL"))
            {
                DataBase.AddInParameter(comando, "@pTipo", DbType.Int32, 2);
                DataBase.AddInParameter(comando, "@pIdFondoDoc", DbType.Int32, objFondoDoc.IdFondoDoc);
                DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objFondoDoc.Descripcion);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }



        // Elimina un fondo documental
        public int EliminarFondoDocumental(int IdFondoDoc)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SP_FONDODOCUMENTAL"))
            {
                DataBase.AddInParameter(comando, "@pTipo", DbType.Int32, 3);
                DataBase.AddInParameter(comando, "@pIdFondoDoc", DbType.Int32, IdFondoDoc);

                // Delete still sends @pDescripcion, as an empty string, so all three operations
                // pass the same parameter set.
                DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, "");

                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
