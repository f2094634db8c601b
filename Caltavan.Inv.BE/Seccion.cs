/*
 * Serializable holder pairing an integer IdSeccion with a Descripcion string; SubSeccion carries
 * an IdSeccion of the same type.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class Seccion
    {
        private int _IdSeccion;
        public int IdSeccion { get { return _IdSeccion; } set { _IdSeccion = value; } }

        private string _Descripcion;
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }
    }
}
