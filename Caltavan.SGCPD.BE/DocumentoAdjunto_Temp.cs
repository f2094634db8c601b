/*
 * Holds a staged attachment keyed by a Guid instead of an int, plus two file-name strings and an
 * int attachment id. All access is plain get/set with no validation.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class DocumentoAdjunto_Temp
    {
        /// <summary>
        /// This Guid key has a different type from the int IdDocumento in DocumentoAdjunto, so the
        /// two ids cannot be compared or assigned directly.
        /// </summary>
        Guid _IdDocumento_Temp;
        string _Ruta;
        string _NombreArchivo;
        /// <summary>
        /// NombreInterno is independent of NombreArchivo, and neither value is derived from the
        /// other here.
        /// </summary>
        string _NombreInterno;
        int _IdDocumentoAdjunto;
        public Guid IdDocumento_Temp
        {
            get { return _IdDocumento_Temp; }
            set { _IdDocumento_Temp = value; }
        }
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
        public string NombreInterno
        {
            get { return _NombreInterno; }
            set { _NombreInterno = value; }
        }
        public int IdDocumentoAdjunto
        {
            get { return _IdDocumentoAdjunto; }
            set { _IdDocumentoAdjunto = value; }
        }
    }
}
