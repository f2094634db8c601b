/*
 * Serializable holder of an IdSerie, a Descripcion and a bool Estado that stays false until set;
 * SubSerie carries an IdSerie of its own.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class Serie
    {
        private int _IdSerie;
        public int IdSerie { get { return _IdSerie; } set { _IdSerie = value; } }

        private string _Descripcion;
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }

        private bool _Estado;
        public bool Estado { get { return _Estado; } set { _Estado = value; } }
    }
}
