/*
 * Holds one configurable parameter with an id, a value, a description, a group name and an enabled
 * flag, all set freely.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class Parametros
    {
        int _Id;
        /// <summary>
        /// Stored as a string whatever it represents, so callers must convert it themselves, and a
        /// null value stays null.
        /// </summary>
        string _Valor;
        string _Descripcion;
        string _Grupo;
        /// <summary>
        /// Defaults to false, so a freshly created instance reads as not enabled until set.
        /// </summary>
        bool _Habilitado;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
        public string Grupo
        {
            get { return _Grupo; }
            set { _Grupo = value; }
        }
        public bool Habilitado
        {
            get { return _Habilitado; }
            set { _Habilitado = value; }
        }
    }
}
