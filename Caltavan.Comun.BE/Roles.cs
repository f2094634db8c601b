/*
 * Carries one role row between layers: its numeric id, its description, whether it is active and
 * the application it belongs to. The class is marked Serializable, so .NET serializers can write
 * and read instances through the four private fields.
 */
using System;
namespace Caltavan.Comun.BE
{
    /// <summary>
    /// A user role of an application; Activo is false until set.
    /// </summary>
    [Serializable]
    public class Roles
    {

        private int _IdRol;
        private string _Descripcion;
        private bool _Activo;
        private string _Aplicacion;

        public int IdRol
        {
            get { return _IdRol; }
            set { _IdRol = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public bool Activo
        {
            get { return _Activo; }
            set { _Activo = value; }
        }

        public string Aplicacion
        {
            get { return _Aplicacion; }
            set { _Aplicacion = value; }
        }

    }
}
