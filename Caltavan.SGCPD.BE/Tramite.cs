/*
 * Holds a procedure's id, internal document code and description as three independent settable
 * values.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class Tramite
    {
        /// <summary>
        /// The id here is named _IdTransaccion (property IdTransaccion), while other classes store
        /// IdTramite, so matching the two is left to the caller.
        /// </summary>
        int _IdTransaccion;
        string _CodigoDocumentoInterno;
        string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
        public string CodigoDocumentoInterno
        {
            get { return _CodigoDocumentoInterno; }
            set { _CodigoDocumentoInterno = value; }
        }
        public int IdTransaccion
        {
            get { return _IdTransaccion; }
            set { _IdTransaccion = value; }
        }
    }
}
