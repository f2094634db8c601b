/*
 * Serializable user record holding the login, password, role and area ids, name, email, directory
 * account, and the Externo and Activo flags. Rol keeps the role's name as text. Area holds a whole
 * Areas object next to the plain IdArea. No property validates its value, and nothing here keeps
 * IdArea equal to Area.IdArea.
 */
using System;

namespace Caltavan.Comun.BE
{
    [Serializable]
    public class Usuarios
    {

        private int _IdUsuario = 0;
        private string _Usuario;
        private string _Password;
        private int _IdRol;
        private int _IdArea;
        private string _Nombre;
        private string _Email;
        private string _DirectorioActivo;
        private bool _Externo;
        private bool _Activo;
        private string _Rol;
        private Areas _Area;
        /// <summary>
        /// This field is public, so code can change it directly as well as through IdArchivo, and
        /// both reach the same storage.
        /// </summary>
        public int _IdArchivo = 0;
        public int IdArchivo
        {
            get { return _IdArchivo; }
            set { _IdArchivo = value; }
        }

        /// <summary>
        /// Area starts as null, so reading a member such as Area.IdArea before an object is
        /// assigned throws a NullReferenceException.
        /// </summary>
        public Areas Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        public string Rol { get { return _Rol; } set { _Rol = value; } }

        public int IdUsuario
        {
            get { return _IdUsuario; }
            set { _IdUsuario = value; }
        }

        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public int IdRol
        {
            get { return _IdRol; }
            set { _IdRol = value; }
        }

        public int IdArea
        {
            get { return _IdArea; }
            set { _IdArea = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        /// <summary>
        /// This property is backed by _DirectorioActivo, whose name differs from the property's.
        /// </summary>
        public string UsuarioDirectorioActivo
        {
            get { return _DirectorioActivo; }
            set { _DirectorioActivo = value; }
        }

        /// <summary>
        /// The bool fields default to false, so a new user is neither Externo nor Activo until
        /// these are set.
        /// </summary>
        public Boolean Externo
        {
            get { return _Externo; }
            set { _Externo = value; }
        }

        public Boolean Activo
        {
            get { return _Activo; }
            set { _Activo = value; }
        }
    }
}
