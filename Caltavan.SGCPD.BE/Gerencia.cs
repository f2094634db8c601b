/*
 * A plain pair of an int id and a description string, with no validation.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class Gerencia
    {
        int _IdGerencia;
        string _Descripcion;
        public int IdGerencia
        {
            get { return _IdGerencia; }
            set { _IdGerencia = value; }
        }
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
    }
}
