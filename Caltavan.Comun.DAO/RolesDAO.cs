 /*
  * Reads and writes Roles records through stored procedures on the inherited Database. Both
  * mappers copy IdRol, Descripcion, Activo and Aplicacion from the reader, replacing DBNull with
  * 0, an empty string or false. Insert binds Descripcion, Activo and Aplicacion without IdRol.
  * Update binds all four, and delete binds only IdRol. All three return the procedure's scalar
  * converted to int.
  */
 using System;
using System.Data;
using System.Data.Common;
using Caltavan.Comun.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.Comun.DAO
{
    public class RolesDAO : BaseDAO
    {
        public Collection<Roles> ListarRoles()
        {
            Collection<Roles> result;
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_ListarRoles"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    result = ReadListItems(reader);
                }
            }
            return result;
        }

        private Collection<Roles> ReadListItems(IDataReader reader)
        {
            Collection<Roles> lstRoles = new Collection<Roles>();
            // A new Roles per row keeps the items independent; zero rows give an empty collection.
            while (reader.Read())
            {
                Roles objRoles = new Roles();
                objRoles.IdRol = (Convert.IsDBNull(reader["IdRol"]) ? 0 : Convert.ToInt32(reader["IdRol"]));
                objRoles.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
                // The (Boolean) unboxing cast works only when the provider returns a bool, as a
                // SQL bit column does. An integer value here would throw InvalidCastException.
                objRoles.Activo = (Convert.IsDBNull(reader["Activo"]) ? false : (Boolean)reader["Activo"]);
                objRoles.Aplicacion = (Convert.IsDBNull(reader["Aplicacion"]) ? string.Empty : (String)reader["Aplicacion"]);
                lstRoles.Add(objRoles);
            }
            return lstRoles;
        }

        public Roles TraerRoles(int IdRol)
        {
            // ReadItem always returns an object, so a role id with no matching row comes back as a
            // freshly constructed Roles rather than null, and a null check does not detect it.
            Roles objRoles = null;
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_TraerRoles"))
            {
                DataBase.AddInParameter(comando, "@pIdRol", DbType.Int32, IdRol);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    objRoles = ReadItem(reader);
                }
            }
            return objRoles;
        }

        private Roles ReadItem(IDataReader reader)
        {
            Roles objRoles = new Roles();
            // With several rows, each row overwrites the previous values, so the last row is
            // returned.
            while (reader.Read())
            {
                objRoles.IdRol = (Convert.IsDBNull(reader["IdRol"]) ? 0 : Convert.ToInt32(reader["IdRol"]));
                objRoles.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
                objRoles.Activo = (Convert.IsDBNull(reader["Activo"]) ? false : (Boolean)reader["Activo"]);
                objRoles.Aplicacion = (Convert.IsDBNull(reader["Aplicacion"]) ? string.Empty : (String)reader["Aplicacion"]);
            }
            return objRoles;
        }

        public int InsertarRoles(Roles objRoles)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_InsertarRoles"))
            {
                // IdRol is not bound on insert. The returned int is the single value the procedure
                // selects, converted with Convert.ToInt32.
                DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objRoles.Descripcion); DataBase.AddInParameter(comando, "@pActivo", DbType.Boolean, objRoles.Activo); DataBase.AddInParameter(comando, "@pAplicacion", DbType.String, objRoles.Aplicacion);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarRoles(Roles objRoles)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_ActualizarRoles"))
            {
                // @pIdRol is bound together with the same three values that insert sends.
                DataBase.AddInParameter(comando, "@pIdRol", DbType.Int32, objRoles.IdRol); DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objRoles.Descripcion); DataBase.AddInParameter(comando, "@pActivo", DbType.Boolean, objRoles.Activo); DataBase.AddInParameter(comando, "@pAplicacion", DbType.String, objRoles.Aplicacion);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int EliminarRoles(int IdRol)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SIAp_EliminarRoles"))
            {
                DataBase.AddInParameter(comando, "@pIdRol", DbType.Int32, IdRol);
                // A null scalar becomes 0; a DBNull scalar throws InvalidCastException.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
