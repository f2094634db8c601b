/*
 * Serializable data holder with an Id, an IdDocumento and three strings (Descripcion, Ruta,
 * NombreArchivo), each behind a plain get/set property with no checks. Archivos_Temp derives from
 * it.
 */
using System;

namespace Caltavan.SCGDE.BE
{
    /// <summary>
    /// Formatter-based serialization copies the private fields, so renaming them changes the
    /// serialized shape.
    /// </summary>
    [Serializable]
    public class Archivos
    {
        private int _Id;
        private int _IdDocumento;
        private string _Descripcion;
        private string _Ruta;
        private string _NombreArchivo;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public int IdDocumento
        {
            get { return _IdDocumento; }
            set { _IdDocumento = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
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

    }

}
