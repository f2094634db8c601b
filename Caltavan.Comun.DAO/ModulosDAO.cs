 /*
  * Reads and writes Modulos records through stored procedures on the inherited Database. Reads,
  * both for the list and for a single row, pass a data reader to private mappers that copy Id,
  * Descripcion and Aplicacion, turning DBNull into 0 or an empty string. Insert, update and delete
  * bind parameters and return the procedure's scalar result converted to int. Insert sends no Id,
  * while update and delete name the row through @pId.
  */
 using System;
using System.Data;
using System.Data.Common;
using Caltavan.Comun.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.Comun.DAO
{
    public class ModulosDAO : BaseDAO
    {
        public Collection<Modulos> ListarModulos()
        {
            Collection<Modulos> result;
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_ListarModulos"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    result = ReadListItems(reader);
                }
            }
            return result;
        }

        private Collection<Modulos> ReadListItems(IDataReader reader)
        {
            Collection<Modulos> lstModulos = new Collection<Modulos>();
            // Builds one Modulos per row, in reader order; an empty result gives an empty
            // collection, not null.
            while (reader.Read())
            {
                Modulos objModulos = new Modulos();
                objModulos.Id = (Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]));
                // The (String) cast throws InvalidCastException when the column holds a value that
                // is not a string.
                objModulos.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
                objModulos.Aplicacion = (Convert.IsDBNull(reader["Aplicacion"]) ? string.Empty : (String)reader["Aplicacion"]);
                lstModulos.Add(objModulos);
            }
            return lstModulos;
        }

        public Modulos TraerModulos(int Id)
        {
            // Starts as null, but ReadItem never returns null, so the method returns null only if
            // it never gets that far, and then it throws instead.
            Modulos objModulos = null;
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_TraerModulos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    objModulos = ReadItem(reader);
                }
            }
            return objModulos;
        }

        private Modulos ReadItem(IDataReader reader)
        {
            Modulos objModulos = new Modulos();
            // Loops over every row into one object, so the last row wins. With no rows the caller
            // gets a freshly constructed Modulos rather than null.
            while (reader.Read())
            {
                objModulos.Id = (Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]));
                objModulos.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
                objModulos.Aplicacion = (Convert.IsDBNull(reader["Aplicacion"]) ? string.Empty : (String)reader["Aplicacion"]);
            }
            return objModulos;
        }

        public int InsertarModulos(Modulos objModulos)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_InsertarModulos"))
            {
                // Only Descripcion and Aplicacion are bound; objModulos.Id is not sent on insert.
                DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objModulos.Descripcion); DataBase.AddInParameter(comando, "@pAplicacion", DbType.String, objModulos.Aplicacion);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarModulos(Modulos objModulos)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_ActualizarModulos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, objModulos.Id); DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objModulos.Descripcion); DataBase.AddInParameter(comando, "@pAplicacion", DbType.String, objModulos.Aplicacion);
                // A null scalar converts to 0, while a DBNull scalar makes Convert.ToInt32 throw
                // InvalidCastException.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int EliminarModulos(int Id)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_EliminarModulos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
