/*
 * An int id paired with a description string, both plain get/set.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class TipoProceso
    {
        int _IdTipoProceso;
        string _Descripcion;
        public int IdTipoProceso
        {
            get { return _IdTipoProceso; }
            set { _IdTipoProceso = value; }
        }
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
    }
}
