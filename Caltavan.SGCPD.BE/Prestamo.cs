/*
 * Describes one loan record. It keeps foreign ids (assignment, document, request, user, archive)
 * as ints next to display strings for the same things (Documento, Usuario, Archivo,
 * EstadoPrestamo). The class never derives a string from its id or the reverse, so whoever fills
 * an instance must set both sides to keep them consistent. Every property is plain get/set with no
 * validation.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class Prestamo
    {
        int _IdAsignacion;
        int _IdPrestamo;
        int _IdDocumento;
        /// <summary>
        /// The request id is stored beside the assignment id; both may be 0 when the record was not
        /// created from one.
        /// </summary>
        int _IdSolicitud;
        DateTime _Fecha;
        int _IdUsuario;
        /// <summary>
        /// The int Estado and the string _EstadoPrestamo are separate fields. Changing the number
        /// does not rewrite the text.
        /// </summary>
        int _Estado;
        string _Observaciones;
        /// <summary>
        /// This field and its property use the capitalised spelling IDArchivo, so code that binds
        /// members by name must match that exact casing.
        /// </summary>
        int _IDArchivo;
        string _Archivo;
        string _Usuario;
        string _EstadoPrestamo;
        string _Documento;

        public int IdAsignacion
        {
            get { return _IdAsignacion; }
            set { _IdAsignacion = value; }
        }

        public int IDArchivo
        {
            get { return _IDArchivo; }
            set { _IDArchivo = value; }
        }

        public string Archivo
        {
            get { return _Archivo; }
            set { _Archivo = value; }
        }

        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
        }

        public string EstadoPrestamo
        {
            get { return _EstadoPrestamo; }
            set { _EstadoPrestamo = value; }
        }
        
        public string Documento
        {
            get { return _Documento; }
            set { _Documento = value; }
        }

        public int IdPrestamo
        {
            get { return _IdPrestamo; }
            set { _IdPrestamo = value; }
        }
        public int IdDocumento
        {
            get { return _IdDocumento; }
            set { _IdDocumento = value; }
        }
        public int IdSolicitud
        {
            get { return _IdSolicitud; }
            set { _IdSolicitud = value; }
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
        public int Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }
        public string Observaciones
        {
            get { return _Observaciones; }
            set { _Observaciones = value; }
        }
    }
}
