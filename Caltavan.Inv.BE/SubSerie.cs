/*
 * Serializable holder of an IdSubSerie, a Descripcion, a bool Estado and an IdSerie with a Serie
 * text, laid out like SubSeccion. Nothing ties Serie to IdSerie, so both must be assigned
 * together.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class SubSerie
    {
        private int _IdSubSerie;
        public int IdSubSerie { get { return _IdSubSerie; } set { _IdSubSerie = value; } }

        private string _Descripcion;
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }

        private bool _Estado;
        public bool Estado { get { return _Estado; } set { _Estado = value; } }

        private int _IdSerie;
        public int IdSerie { get { return _IdSerie; } set { _IdSerie = value; } }

        private string _Serie;
        public string Serie { get { return _Serie; } set { _Serie = value; } }
    }
}
