/*
 * Reads and writes user records through stored procedures, using the DataBase object inherited
 * from BaseDAO. Each public method builds a stored-procedure command, adds its parameters and runs
 * it, and the using blocks dispose of the command and any reader. The two read methods hand the
 * open reader to a private mapper, which turns each row into a Usuarios object and replaces
 * database NULLs with 0, an empty string or false. The insert, update and delete methods return
 * the first column of the first row the procedure sends back, converted to int.
 */
namespace Caltavan.Comun.DAO
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Collections.ObjectModel;
    using Caltavan.Comun.BE;


    /// <summary>
    /// Clase UsuariosDAO, encargada de acceder a la base de datos
    /// </summary>
    public class UsuariosDAO : BaseDAO
    {

        #region Metodos Publicos

        /// <summary>
        /// Lista de Usuarios
        /// </summary>
        /// <returns>un objeto de tipo collection de EUsuarios</returns>
        public Collection<Usuarios> ListarUsuarios()
        {
            // Filled inside the using blocks and returned after they close, so the caller gets a
            // finished collection and no open reader.
            Collection<Usuarios> objUsuarios;

            /// <summary>
            /// Ejecutar el procedimientos listarUsuarios Almacenados
            /// </summary>
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SIAp_ListarUsuarios"))
            {
                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    // The mapper has to run here, while the reader is still open, because it reads
                    // the rows from it.
                    objUsuarios = ReadListItems(reader);
                }
            }
            return objUsuarios;
        }

        /// <summary>
        /// Makes one new Usuarios for each remaining row, in the order the procedure returns them.
        /// If there are no rows, the result is an empty collection, not null. Columns are read by
        /// name, so if the result set is missing one of them, the reader's indexer fails.
        /// </summary>
        private Collection<Usuarios> ReadListItems(IDataReader reader)
        {
            Collection<Usuarios> objUsuarios = new Collection<Usuarios>();

            while (reader.Read())
            {
                Usuarios objUsuario = new Usuarios();

                // Convert.ToInt32 accepts any numeric column type. For example, an IdUsuario of 7
                // stored as bigint becomes 7, and a NULL IdRol becomes 0.
                objUsuario.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? (0) : (Convert.ToInt32(reader["IdUsuario"]));
                // String columns use a direct cast, so a column that holds something other than
                // text throws InvalidCastException instead of being converted.
                objUsuario.Usuario = Convert.IsDBNull(reader["Usuario"]) ? string.Empty : ((string)reader["Usuario"]);
                objUsuario.Password = Convert.IsDBNull(reader["Password"]) ? string.Empty : ((string)reader["Password"]);
                objUsuario.IdRol = Convert.IsDBNull(reader["IdRol"]) ? (0) : (Convert.ToInt32(reader["IdRol"]));
                objUsuario.IdArea = Convert.IsDBNull(reader["IdArea"]) ? (0) : (Convert.ToInt32(reader["IdArea"]));
                objUsuario.Nombre = Convert.IsDBNull(reader["Nombre"]) ? string.Empty : ((string)reader["Nombre"]);
                objUsuario.Email = Convert.IsDBNull(reader["Email"]) ? string.Empty : ((string)reader["Email"]);
                objUsuario.UsuarioDirectorioActivo = Convert.IsDBNull(reader["UsuarioDirectorioActivo"]) ? string.Empty : ((string)reader["UsuarioDirectorioActivo"]);
                // The direct bool cast needs a bit column; a NULL Externo or Activo becomes false.
                objUsuario.Externo = Convert.IsDBNull(reader["Externo"]) ? false : ((bool)reader["Externo"]);
                objUsuario.Activo = Convert.IsDBNull(reader["Activo"]) ? false : ((bool)reader["Activo"]);
                objUsuario.IdArchivo = Convert.IsDBNull(reader["IdArchivo"]) ? (0) : (Convert.ToInt32(reader["IdArchivo"]));
                objUsuarios.Add(objUsuario);
            }
            return objUsuarios;
        }


        /// <summary>
        /// Método público para leer un Usuarios especificado por clave 
        /// </summary>
        /// <param name="IdUsuario">Representa id of Usuarios</param>
        /// <returns></returns>
        public Usuarios TraerUsuarios(int IdUsuario)
        {
            // ReadItem always returns an object, so this null is always replaced and the method
            // never returns null.
            Usuarios objeto = null;
            /// <summary>
            /// Ejecutar el procedimientos traerUsuarios Almacenados
            /// </summary>
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SIAp_TraerUsuarios"))
            {
                // The id is the only filter, and the procedure decides which rows come back for
                // it.
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, IdUsuario);

                using (IDataReader reader = DataBase.ExecuteReader(dbCommand))
                {
                    objeto = ReadItem(reader);
                }
            }
            return objeto;
        }

        /// <summary>
        /// Leer Usuarios
        /// </summary>
        /// <param name="reader">Lector con el resultado del procedimiento almacenado</param>
        /// <returns>Usuario leido del resultado del procedimiento almacenado</returns>
        private Usuarios ReadItem(IDataReader reader)
        {
            // Created before the loop. If the procedure returns no row, the caller gets this
            // object as it was constructed, not null, so a missing user must be detected from its
            // property values.
            Usuarios oUsuarios = new Usuarios();

            // Each row overwrites every property, so if the procedure returns more than one row,
            // only the last row is kept.
            while (reader.Read())
            {
                // A NULL key becomes 0, the same value an unread object may show, so 0 can't tell
                // a NULL id apart from no row.
                oUsuarios.IdUsuario = Convert.IsDBNull(reader["IdUsuario"]) ? (0) : (Convert.ToInt32(reader["IdUsuario"]));
                oUsuarios.Usuario = Convert.IsDBNull(reader["Usuario"]) ? string.Empty : ((string)reader["Usuario"]);
                oUsuarios.Password = Convert.IsDBNull(reader["Password"]) ? string.Empty : ((string)reader["Password"]);
                oUsuarios.IdRol = Convert.IsDBNull(reader["IdRol"]) ? (0) : (Convert.ToInt32(reader["IdRol"]));
                oUsuarios.IdArea = Convert.IsDBNull(reader["IdArea"]) ? (0) : (Convert.ToInt32(reader["IdArea"]));
                oUsuarios.Nombre = Convert.IsDBNull(reader["Nombre"]) ? string.Empty : ((string)reader["Nombre"]);
                oUsuarios.Email = Convert.IsDBNull(reader["Email"]) ? string.Empty : ((string)reader["Email"]);
                oUsuarios.UsuarioDirectorioActivo = Convert.IsDBNull(reader["UsuarioDirectorioActivo"]) ? string.Empty : ((string)reader["UsuarioDirectorioActivo"]);
                oUsuarios.Externo = Convert.IsDBNull(reader["Externo"]) ? false : ((bool)reader["Externo"]);
                oUsuarios.Activo = Convert.IsDBNull(reader["Activo"]) ? false : ((bool)reader["Activo"]);
                oUsuarios.IdArchivo = Convert.IsDBNull(reader["IdArchivo"]) ? (0) : (Convert.ToInt32(reader["IdArchivo"]));
            }
            return oUsuarios;
        }

        /// <summary>
        /// No IdUsuario is sent, so the key comes from the database side. The value returned is
        /// whatever the procedure selects first.
        /// </summary>
        public int InsertarUsuarios(Usuarios objUsuarios)
        {
            /// <summary>
            /// Ejecutar el procedimientos InsertarUsuarios Almacenados
            /// </summary>
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SIAp_InsertarUsuarios"))
            {
                // The parameter names must match the procedure's declared parameters; the order
                // here doesn't matter, because each one is added by name.
                DataBase.AddInParameter(dbCommand, "@pUsuario", DbType.String, objUsuarios.Usuario);
                DataBase.AddInParameter(dbCommand, "@pPassword", DbType.String, objUsuarios.Password);
                DataBase.AddInParameter(dbCommand, "@pIdRol", DbType.Int32, objUsuarios.IdRol);
                DataBase.AddInParameter(dbCommand, "@pIdArea", DbType.Int32, objUsuarios.IdArea);
                DataBase.AddInParameter(dbCommand, "@pNombre", DbType.String, objUsuarios.Nombre);
                DataBase.AddInParameter(dbCommand, "@pEmail", DbType.String, objUsuarios.Email);
                DataBase.AddInParameter(dbCommand, "@pUsuarioDirectorioActivo", DbType.String, objUsuarios.UsuarioDirectorioActivo);
                DataBase.AddInParameter(dbCommand, "@pExterno", DbType.Boolean, objUsuarios.Externo);
                DataBase.AddInParameter(dbCommand, "@pActivo", DbType.Boolean, objUsuarios.Activo);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.Int32, objUsuarios.IdArchivo);
                // If the procedure returns no rows, ExecuteScalar gives null and Convert.ToInt32
                // turns it into 0. A NULL value in the first column gives DBNull, which makes the
                // conversion throw.
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }

        }

        /// <summary>
        /// Sends every property, so each column the procedure writes is overwritten with the
        /// object's current values, including empty strings and zeros that came from NULLs when the
        /// object was read.
        /// </summary>
        public int ActualizarUsuarios(Usuarios objUsuarios)
        {
            /// <summary>
            /// Ejecutar el procedimientos ActualizarUsuarios Almacenados
            /// </summary>
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SIAp_ActualizarUsuarios"))
            {
                // IdUsuario tells the procedure which user to update and is the only parameter
                // that the insert doesn't send.
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, objUsuarios.IdUsuario);
                DataBase.AddInParameter(dbCommand, "@pUsuario", DbType.String, objUsuarios.Usuario);
                DataBase.AddInParameter(dbCommand, "@pPassword", DbType.String, objUsuarios.Password);
                DataBase.AddInParameter(dbCommand, "@pIdRol", DbType.Int32, objUsuarios.IdRol);
                DataBase.AddInParameter(dbCommand, "@pIdArea", DbType.Int32, objUsuarios.IdArea);
                DataBase.AddInParameter(dbCommand, "@pNombre", DbType.String, objUsuarios.Nombre);
                DataBase.AddInParameter(dbCommand, "@pEmail", DbType.String, objUsuarios.Email);
                DataBase.AddInParameter(dbCommand, "@pUsuarioDirectorioActivo", DbType.String, objUsuarios.UsuarioDirectorioActivo);
                DataBase.AddInParameter(dbCommand, "@pExterno", DbType.Boolean, objUsuarios.Externo);
                DataBase.AddInParameter(dbCommand, "@pActivo", DbType.Boolean, objUsuarios.Activo);
                DataBase.AddInParameter(dbCommand, "@pIdArchivo", DbType.Int32, objUsuarios.IdArchivo);
                // The returned number is whatever the procedure selects first; no rows gives 0,
                // and a NULL first value throws.
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }

        }

        /// <summary>
        /// Only the key is passed to the procedure, which decides whether the user is removed or
        /// only marked.
        /// </summary>
        public int EliminarUsuarios(int IdUsuario)
        {
            /// <summary>
            /// Ejecutar el procedimientos EliminarUsuarios Almacenados
            /// </summary>
            using (DbCommand dbCommand = DataBase.GetStoredProcCommand("SIAp_EliminarUsuarios"))
            {
                DataBase.AddInParameter(dbCommand, "@pIdUsuario", DbType.Int32, IdUsuario);
                // The result is converted the same way as in the insert and update methods: no
                // rows gives 0, and a NULL first value throws.
                return Convert.ToInt32(DataBase.ExecuteScalar(dbCommand));
            }

        }

        #endregion


    }
}
