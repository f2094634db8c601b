/*
 * Holds one document request with its requester, procedure, state, number, rejection reason, code,
 * physical location and a single attached-file string. All fields are independent and unvalidated.
 * Estado is an int and Numero a string, so a number such as "007" keeps its leading zeros.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class Solicitud
    {
        int _IdSolicitud;
        int _IdGerencia;
        DateTime _Fecha;
        int _IdUsuario;
        string _Usuario;
        int _IdTramite;
        string _Descripcion;
        /// <summary>
        /// One string for the attachment, unlike the separate Ruta and NombreArchivo in
        /// DocumentoAdjunto. The class does not split it.
        /// </summary>
        string _ArchivoAdjunto;
        int _Estado;
        string _Numero;
        /// <summary>
        /// Of the three lower-case fields, only _motivoRechazo is exposed through a capitalised
        /// property (MotivoRechazo).
        /// </summary>
        string _motivoRechazo;
        string _codigoDocumento;
        string _ubicacionFisica;
        int _IdArchivo;

        /// <summary>
        /// This property name is lower-case, as is ubicacionFisica, so name-based binding must use
        /// exactly these spellings.
        /// </summary>
        public string codigoDocumento { 
            get { return _codigoDocumento; } 
            set { _codigoDocumento = value; }
        } 
        public string ubicacionFisica
        {
            get { return _ubicacionFisica; } 
            set { _ubicacionFisica = value; }
        }
        public string MotivoRechazo
        {
            get { return _motivoRechazo; }
            set { _motivoRechazo = value; }
        }
        /// <summary>
        /// The archive id is stored alongside the request data; it reads 0 if it is never set.
        /// </summary>
        public int IdArchivo
        {
            get { return _IdArchivo; }
            set { _IdArchivo = value; }
        }
        public int IdGerencia
        {
            get { return _IdGerencia; }
            set { _IdGerencia = value; }
        }
        public string Numero
        {
            get { return _Numero; }
            set { _Numero = value; }
        }
        public string Usuario
        {
            get { return _Usuario; }
            set { _Usuario = value; }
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
        public int IdTramite
        {
            get { return _IdTramite; }
            set { _IdTramite = value; }
        }
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
        public string ArchivoAdjunto
        {
            get { return _ArchivoAdjunto; }
            set { _ArchivoAdjunto = value; }
        }
        public int Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }
    }
}
