 /*
  * Reads and writes the rows that link modules to roles, through stored procedures on the
  * inherited Database. The list mapper fills IdModulo, IdRol and Id plus the Rol and Modulo texts.
  * The single-row mapper fills only the three ids. In both, DBNull becomes 0 or an empty string.
  * Insert binds the two ids, update adds @pId, and delete needs only the id; each returns the
  * procedure's scalar as an int.
  */
 using System;
using System.Data;
using System.Data.Common;
using Caltavan.Comun.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.Comun.DAO
{
    public class ModulosRolesDAO : BaseDAO
    {
        public Collection<ModulosRoles> ListarModulosRoles()
        {
            Collection<ModulosRoles> result;
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_ListarModulosRoles"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    result = ReadListItems(reader);
                }
            }
            return result;
        }

        private Collection<ModulosRoles> ReadListItems(IDataReader reader)
        {
            Collection<ModulosRoles> lstModulosRoles = new Collection<ModulosRoles>();
            // Rows are added in reader order; no rows yield an empty collection.
            while (reader.Read())
            {
                ModulosRoles objModulosRoles = new ModulosRoles();
                objModulosRoles.IdModulo = (Convert.IsDBNull(reader["IdModulo"]) ? 0 : Convert.ToInt32(reader["IdModulo"]));
                objModulosRoles.IdRol = (Convert.IsDBNull(reader["IdRol"]) ? 0 : Convert.ToInt32(reader["IdRol"]));
                objModulosRoles.Id = (Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]));
                // Rol and Modulo use ToString instead of a cast, so a column that is not a string,
                // such as a number, becomes its text instead of throwing.
                objModulosRoles.Rol = (Convert.IsDBNull(reader["Rol"]) ? string.Empty : reader["Rol"].ToString());
                objModulosRoles.Modulo = (Convert.IsDBNull(reader["Modulo"]) ? string.Empty : reader["Modulo"].ToString());
                lstModulosRoles.Add(objModulosRoles);
            }
            return lstModulosRoles;
        }

        public ModulosRoles TraerModulosRoles(int Id)
        {
            // ReadItem never returns null, so this initial null is never what the method returns.
            ModulosRoles objModulosRoles = null;
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_TraerModulosRoles"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    objModulosRoles = ReadItem(reader);
                }
            }
            return objModulosRoles;
        }

        private ModulosRoles ReadItem(IDataReader reader)
        {
            ModulosRoles objModulosRoles = new ModulosRoles();
            // Each row overwrites the same object, so when there are several rows the last one's
            // ids are kept. Rol and Modulo are not set here and keep their ModulosRoles defaults.
            while (reader.Read())
            {
                objModulosRoles.IdModulo = (Convert.IsDBNull(reader["IdModulo"]) ? 0 : Convert.ToInt32(reader["IdModulo"]));
                objModulosRoles.IdRol = (Convert.IsDBNull(reader["IdRol"]) ? 0 : Convert.ToInt32(reader["IdRol"]));
                objModulosRoles.Id = (Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]));
            }
            return objModulosRoles;
        }

        public int InsertarModulosRoles(ModulosRoles objModulosRoles)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_InsertarModulosRoles"))
            {
                DataBase.AddInParameter(comando, "@pIdModulo", DbType.Int32, objModulosRoles.IdModulo); DataBase.AddInParameter(comando, "@pIdRol", DbType.Int32, objModulosRoles.IdRol);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarModulosRoles(ModulosRoles objModulosRoles)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_ActualizarModulosRoles"))
            {
                // Parameters are added by name, so @pId coming last matters only in that its name
                // must match the procedure's parameter.
                DataBase.AddInParameter(comando, "@pIdModulo", DbType.Int32, objModulosRoles.IdModulo); DataBase.AddInParameter(comando, "@pIdRol", DbType.Int32, objModulosRoles.IdRol); DataBase.AddInParameter(comando, "@pId", DbType.Int32, objModulosRoles.Id);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int EliminarModulosRoles(int Id)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_EliminarModulosRoles"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                // Convert.ToInt32 maps a null scalar to 0 and throws InvalidCastException on
                // DBNull.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
