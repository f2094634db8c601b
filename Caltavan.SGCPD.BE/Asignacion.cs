/*
 * Holds one assignment record as a mutable data carrier. Each field is read and written only
 * through its matching property, and no property validates anything. Until a caller sets them, the
 * ints read 0, the strings read null and Fecha reads DateTime.MinValue.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    /// <summary>
    /// Runtime serializers that honour this attribute store the private fields by name, so renaming
    /// a field changes the serialized form.
    /// </summary>
    [Serializable]
    public class Asignacion
    {
        int _IdAsignacion;
        int _IdPrestamo;
        DateTime _Fecha;
        int _IdUsuario;
        string _Estado;
        /// <summary>
        /// Kept beside _IdUsuario as a second, independent user id; setting one never touches the
        /// other.
        /// </summary>
        int _IdUsuarioOrigen;
        string _Comentario;
        public string Comentario
        {
            get { return _Comentario; }
            set { _Comentario = value; }
        }
        public int IdAsignacion
        {
            get { return _IdAsignacion; }
            set { _IdAsignacion = value; }
        }
        public int IdPrestamo
        {
            get { return _IdPrestamo; }
            set { _IdPrestamo = value; }
        }
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }
        public int IdUsuario
        {
            get { return _IdUsuario; }
            set { _IdUsuario = value; }
        }
        public string Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }
        public int IdUsuarioOrigen
        {
            get { return _IdUsuarioOrigen; }
            set { _IdUsuarioOrigen = value; }
        }
    }
}
