 /*
  * Maps Areas records to and from stored procedures through the Enterprise Library Database
  * inherited from BaseDAO. A read runs a command, opens a data reader and hands it to a private
  * mapper that turns rows into Areas objects, with DBNull columns becoming 0 or an empty string. A
  * write binds the object's fields as input parameters and returns the first column of the first
  * row, converted to int. Each public method creates and disposes its own command and reader, so
  * calls share nothing except the Database.
  */
 using System;
using System.Data;
using System.Data.Common;
using Caltavan.Comun.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.Comun.DAO
{
    public class AreasDAO : BaseDAO
    {
        public Collection<Areas> ListarAreas()
        {
            Collection<Areas> result;
            // The reader is consumed completely inside the inner using block, because it is
            // disposed before the result is returned; the command is disposed after the reader.
            using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_ListarAreas"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    result = ReadListItems(reader);
                }
            }
            return result;
        }

        private Collection<Areas> ReadListItems(IDataReader reader)
        {
            Collection<Areas> lstAreas = new Collection<Areas>();
            while (reader.Read())
            {
                Areas objAreas = new Areas();
                // Each column is checked for DBNull first, so a null IdArea becomes 0. The
                // (String) casts throw InvalidCastException if a column does not hold a string.
                objAreas.IdArea = (Convert.IsDBNull(reader["IdArea"]) ? 0 : Convert.ToInt32(reader["IdArea"]));
                objAreas.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);               
                objAreas.Gerencia = (Convert.IsDBNull(reader["Gerencia"]) ? string.Empty : (String)reader["Gerencia"]);
                objAreas.IdGerencia = (Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]));
                lstAreas.Add(objAreas);
            }
            return lstAreas;
        }

        public Areas TraerAreas(int IdArea)
        {
            Areas objAreas = null;
            using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_TraerAreas"))
            {
                DataBase.AddInParameter(comando, "@pIdArea", DbType.Int32, IdArea);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    objAreas = ReadItem(reader);
                }
            }
            return objAreas;
        }

        /// <summary>
        /// Every row is read into the same object, so with two rows the second row's values are
        /// returned. With no rows it returns a freshly constructed Areas, never null. Gerencia is
        /// not read on this path.
        /// </summary>
        private Areas ReadItem(IDataReader reader)
        {
            Areas objAreas = new Areas();
            while (reader.Read())
            {
                objAreas.IdArea = (Convert.IsDBNull(reader["IdArea"]) ? 0 : Convert.ToInt32(reader["IdArea"]));
                objAreas.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
                objAreas.IdGerencia = (Convert.IsDBNull(reader["IdGerencia"]) ? 0 : Convert.ToInt32(reader["IdGerencia"]));
            }
            return objAreas;
        }

        public int InsertarAreas(Areas objAreas)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_InsertarAreas"))
            {
                DataBase.AddInParameter(comando, "@pIdArea", DbType.Int32, objAreas.IdArea); DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objAreas.Descripcion); DataBase.AddInParameter(comando, "@pIdGerencia", DbType.Int32, objAreas.IdGerencia);
                // Convert.ToInt32 turns a null scalar, which is what comes back when no row is
                // returned, into 0, but it throws InvalidCastException on DBNull.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarAreas(Areas objAreas)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_ActualizarAreas"))
            {
                DataBase.AddInParameter(comando, "@pIdArea", DbType.Int32, objAreas.IdArea); DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objAreas.Descripcion); DataBase.AddInParameter(comando, "@pIdGerencia", DbType.Int32, objAreas.IdGerencia);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int EliminarAreas(int IdArea)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SGCPDp_EliminarAreas"))
            {
                DataBase.AddInParameter(comando, "@pIdArea", DbType.Int32, IdArea);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
