/*
 * Carries one attachment row as two integer ids and two strings, with plain get/set access and no
 * checks.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class DocumentoAdjunto
    {
        int _IdDocumentoAdjunto;
        int _IdDocumento;
        string _Ruta;
        string _NombreArchivo;
        public int IdDocumentoAdjunto
        {
            get { return _IdDocumentoAdjunto; }
            set { _IdDocumentoAdjunto = value; }
        }
        public int IdDocumento
        {
            get { return _IdDocumento; }
            set { _IdDocumento = value; }
        }
        /// <summary>
        /// Ruta and NombreArchivo are stored apart and never joined here, so a caller building a
        /// full path must combine them itself.
        /// </summary>
        public string Ruta
        {
            get { return _Ruta; }
            set { _Ruta = value; }
        }
        public string NombreArchivo
        {
            get { return _NombreArchivo; }
            set { _NombreArchivo = value; }
        }
    }
}
