/*
 * Serializable holder of an IdSubSeccion with its Descripcion, plus an IdSeccion with a Seccion
 * text. The parent id and text are separate fields, so setting one never updates the other.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class SubSeccion
    {
        private int _IdSubSeccion;
        public int IdSubSeccion { get { return _IdSubSeccion; } set { _IdSubSeccion = value; } }

        private string _Descripcion;
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }

        private int _IdSeccion;
        public int IdSeccion { get { return _IdSeccion; } set { _IdSeccion = value; } }

        private string _Seccion;
        public string Seccion { get { return _Seccion; } set { _Seccion = value; } }
    }
}
