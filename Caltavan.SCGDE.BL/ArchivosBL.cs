/*
 * Passes document-file operations straight to one ArchivosDAO per instance, adding no checks or
 * changes. There are two parallel paths: files keyed by an integer document id, and temporary
 * files keyed by a Guid.
 */
using System;
using System.Collections.Generic;
using Caltavan.SCGDE.DAO;
using Caltavan.SCGDE.BE;

namespace Caltavan.SCGDE.BL {
    public class ArchivosBL {

        /// <summary>
        /// Created along with each ArchivosBL, so all methods on one instance share this DAO
        /// object.
        /// </summary>
        ArchivosDAO objArchivosDAO = new ArchivosDAO();
        public List<Archivos> ListarArchivos(Int32 IdDocumento) {
            // Copies the DAO's sequence into a fresh list that the caller owns and can modify.
            return new List<Archivos>(objArchivosDAO.ListarArchivos(IdDocumento));
        }

        public List<Archivos_Temp> ListarArchivosTemporal(Guid IdDocumentoTemporal) {
            return new List<Archivos_Temp>(objArchivosDAO.ListarArchivosTemporal(IdDocumentoTemporal));
        }

        public Archivos TraerArchivos(int Id) {
            return objArchivosDAO.TraerArchivos(Id);
        }

        public int InsertarArchivos(Archivos objArchivos) {
            return objArchivosDAO.InsertarArchivos(objArchivos);
        }

        public int InsertarArchivosTemporal(Archivos_Temp objArchivos) {
            return objArchivosDAO.InsertarArchivosTemporal(objArchivos);
        }

        public int ActualizarArchivos(Archivos objArchivos) {
            return objArchivosDAO.ActualizarArchivos(objArchivos);
        }

        public int EliminarArchivos(int Id) {
            return objArchivosDAO.EliminarArchivos(Id);
        }
    }
}
