/*
 * Serializable record that links a module to a role through IdModulo and IdRol, with its own Id.
 * It also carries the Modulo and Rol names as text. Each property passes straight through to one
 * private field.
 */
using System;
namespace Caltavan.Comun.BE
{
    [Serializable]
    public class ModulosRoles
    {

        private int _IdModulo;
        private int _IdRol;
        /// <summary>
        /// No initializers are used, so the ids are 0 and the names are null until a caller sets
        /// them.
        /// </summary>
        private int _Id;
        private string _Modulo;
        private string _Rol;

        public string Rol
        {
            get { return _Rol; }
            set { _Rol = value; }
        }

        public string Modulo
        {
            get { return _Modulo; }
            set { _Modulo = value; }
        }

        public int IdModulo
        {
            get { return _IdModulo; }
            set { _IdModulo = value; }
        }

        public int IdRol
        {
            get { return _IdRol; }
            set { _IdRol = value; }
        }

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

    }
}
