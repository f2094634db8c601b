/*
 * Holds one archive master row. It pairs each numeric id with a text value (IdUsuario with
 * Usuario, IdGerencia with Gerencia), and the class stores both sides independently.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class MaeArchivo
    {
        int _IdArchivo;
        string _Descripcion;
        /// <summary>
        /// Setting _IdUsuario does not update _Usuario, nor does setting _IdGerencia update
        /// _Gerencia, so a caller must keep each pair consistent itself.
        /// </summary>
        int _IdUsuario;
        string _Usuario;
        int _IdGerencia;
        string _Gerencia;
        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }
        public int IdArchivo
        {
            get { return _IdArchivo; }
            set { _IdArchivo = value; }
        }
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
        public int IdUsuario
        {
            get { return _IdUsuario; }
            set { _IdUsuario = value; }
        }
        public int IdGerencia
        {
            get { return _IdGerencia; }
            set { _IdGerencia = value; }
        }
        public string Gerencia
        {
            get { return _Gerencia; }
            set { _Gerencia = value; }
        }
    }
}
