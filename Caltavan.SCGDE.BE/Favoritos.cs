/*
 * Serializable record tying an IdDocumento and an IdUsuario together under its own Id, with a
 * Fecha and a bool Estado; the properties store whatever values they are given.
 */
using System;

namespace Caltavan.SCGDE.BE
{
    [Serializable]
    public class Favoritos
    {
        private int _Id;
        private int _IdDocumento;
        /// <summary>
        /// Left unset, Fecha stays DateTime.MinValue and Estado stays false, the type defaults.
        /// </summary>
        private DateTime _Fecha;
        private bool _Estado;
        private int _IdUsuario;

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

        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        public bool Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }

        public int IdUsuario
        {
            get { return _IdUsuario; }
            set { _IdUsuario = value; }
        }
    }
}
