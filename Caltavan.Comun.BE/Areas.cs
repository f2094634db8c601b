/*
 * Serializable data holder that pairs an area's identifier and description with the identifier and
 * name of its Gerencia. Each property reads and writes its own private field without checks.
 */
using System;

namespace Caltavan.Comun.BE
{
    [Serializable]
    public class Areas
    {

        /// <summary>
        /// The explicit 0 matches the default for int. Unset strings stay null.
        /// </summary>
        private int _IdArea = 0;
        private string _Descripcion;
        private int _IdGerencia;
        private string _Gerencia;

        public string Gerencia { get { return _Gerencia; } set { _Gerencia = value; } }

        public int IdGerencia { get { return _IdGerencia; } set { _IdGerencia = value; } }

        public int IdArea
        {
            get { return _IdArea; }
            set { _IdArea = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

    }
}
