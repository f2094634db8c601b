/*
 * Reads and writes file records through stored procedures for two kinds of owner: a saved
 * document, keyed by an int IdDocumento, and a pending upload, keyed by a Guid. Both kinds go
 * through the same ReadItem, which maps Id, Descripcion, Ruta and NombreArchivo. They also share
 * AddParameters, which sends Descripcion, Ruta and NombreArchivo, so each public method only adds
 * its own key parameters around them. Every command and reader sits in a using block, so each call
 * opens and releases its own database resources. The class keeps no state between calls besides
 * the inherited Database.
 */
using System;
using System.Data;
using System.Data.Common;
using Caltavan.SCGDE.BE;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.ObjectModel;
namespace Caltavan.SCGDE.DAO
{
    /// <summary>
    /// Data access for the files of an indexed document, and for the temporary files of an upload
    /// keyed by a Guid before the document exists.
    /// </summary>
    public class ArchivosDAO : BaseDAO
    {
        /// <summary>
        /// Builds one Archivos per row and returns an empty collection, not null, when the document
        /// has no files.
        /// </summary>
        public Collection<Archivos> ListarArchivos(Int32 IdDocumento)
        {
            Collection<Archivos> lstArchivos = new Collection<Archivos>();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ListarArchivos"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, IdDocumento);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    while (reader.Read())
                    {
                        Archivos objArchivos = new Archivos();
                        ReadItem(reader, objArchivos);
                        // ReadItem fills only the columns shared with temporary files, so the
                        // owning document's id is read here. A NULL column gives 0.
                        objArchivos.IdDocumento = (Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]));
                        lstArchivos.Add(objArchivos);
                    }
                }
            }
            return lstArchivos;
        }

        public Collection<Archivos_Temp> ListarArchivosTemporal(Guid IdDocumentoTemporal)
        {
            Collection<Archivos_Temp> lstArchivos = new Collection<Archivos_Temp>();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ListarArchivosTemporal"))
            {
                // The key goes as DbType.Guid, and Guid.Empty is sent as an ordinary value, not as
                // NULL.
                DataBase.AddInParameter(comando, "@pIdDocumentoTemp", DbType.Guid, IdDocumentoTemporal);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    while (reader.Read())
                    {
                        Archivos_Temp objArchivos = new Archivos_Temp();
                        ReadItem(reader, objArchivos);
                        // The direct (Guid) cast needs the column to come back as a
                        // uniqueidentifier; a NULL becomes Guid.Empty.
                        objArchivos.IdDocumentoTemp = (Convert.IsDBNull(reader["IdDocumentoTemp"]) ? Guid.Empty : (Guid)reader["IdDocumentoTemp"]);
                        lstArchivos.Add(objArchivos);
                    }
                }
            }
            return lstArchivos;
        }

        /// <summary>
        /// Never null: an unknown id gives Id 0.
        /// </summary>
        public Archivos TraerArchivos(int Id)
        {
            Archivos objArchivos = new Archivos();
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_TraerArchivos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                using (IDataReader reader = DataBase.ExecuteReader(comando))
                {
                    // With no row the object keeps its defaults, so Id stays 0. With several rows
                    // ReadItem overwrites the same object each time, so the last row's values are
                    // returned.
                    while (reader.Read())
                    {
                        ReadItem(reader, objArchivos);
                        objArchivos.IdDocumento = (Convert.IsDBNull(reader["IdDocumento"]) ? 0 : Convert.ToInt32(reader["IdDocumento"]));
                    }
                }
            }
            return objArchivos;
        }

        private void ReadItem(IDataReader reader, Archivos objArchivos)
        {
            // Convert.ToInt32 accepts any numeric column type that fits, so a bigint 42 becomes
            // 42. The text columns are cast with (String), which throws InvalidCastException for
            // any other type. NULLs become 0 or string.Empty, so callers never get null strings
            // from here.
            objArchivos.Id = (Convert.IsDBNull(reader["Id"]) ? 0 : Convert.ToInt32(reader["Id"]));
            objArchivos.Descripcion = (Convert.IsDBNull(reader["Descripcion"]) ? string.Empty : (String)reader["Descripcion"]);
            objArchivos.Ruta = (Convert.IsDBNull(reader["Ruta"]) ? string.Empty : (String)reader["Ruta"]);
            objArchivos.NombreArchivo = (Convert.IsDBNull(reader["NombreArchivo"]) ? string.Empty : (String)reader["NombreArchivo"]);
        }

        /// <summary>
        /// Returns the new Id.
        /// </summary>
        public int InsertarArchivos(Archivos objArchivos)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_InsertarArchivos"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, objArchivos.IdDocumento);
                AddParameters(comando, objArchivos);
                // ExecuteScalar returns the first column of the first row the procedure selects,
                // and Convert.ToInt32 turns a null result into 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        /// <summary>
        /// Returns the new Id of the temporary file.
        /// </summary>
        public int InsertarArchivosTemporal(Archivos_Temp objArchivos)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_InsertarArchivosTemporal"))
            {
                DataBase.AddInParameter(comando, "@pIdDocumentoTemp", DbType.Guid, objArchivos.IdDocumentoTemp);
                AddParameters(comando, objArchivos);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        public int ActualizarArchivos(Archivos objArchivos)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_ActualizarArchivos"))
            {
                // Unlike the insert, the update also sends the row key Id. The returned number is
                // whatever the procedure selects, or 0 if it selects nothing.
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, objArchivos.Id); DataBase.AddInParameter(comando, "@pIdDocumento", DbType.Int32, objArchivos.IdDocumento);
                AddParameters(comando, objArchivos);
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }

        private void AddParameters(DbCommand comando, Archivos objArchivos)
        {
            // The insert, the temporary insert and the update all call this, so a column common to
            // both file kinds is added here once. Key parameters stay in the callers.
            DataBase.AddInParameter(comando, "@pDescripcion", DbType.String, objArchivos.Descripcion); DataBase.AddInParameter(comando, "@pRuta", DbType.String, objArchivos.Ruta); DataBase.AddInParameter(comando, "@pNombreArchivo", DbType.String, objArchivos.NombreArchivo);
        }

        public int EliminarArchivos(int Id)
        {
            using (DbCommand comando = DataBase.GetStoredProcCommand("SCGDEp_EliminarArchivos"))
            {
                DataBase.AddInParameter(comando, "@pId", DbType.Int32, Id);
                // The scalar the procedure selects is returned as is, and a null result becomes 0.
                return Convert.ToInt32(DataBase.ExecuteScalar(comando));
            }
        }
    }
}
