/*
 * Holds loan filter criteria, including a date range and a document text, in a struct rather than
 * a class. Passing or assigning it copies every field, so changes made to a copy never reach the
 * caller's value.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public struct PrestamoFiltro
    {
        int _IdArea;
        int _IdGerencia;
        int _IdArchivo;
        /// <summary>
        /// Start and end dates are set independently, and nothing here orders or validates them.
        /// </summary>
        DateTime _FechaInicio;
        DateTime _FechaFin;
        int _IdUsuario;
        int _IdEstado;
        string _CodigoDocumento;
        string _Documento;
        public int IdArea
        {
            get { return _IdArea; }
            set { _IdArea = value; }
        }
        public int IdGerencia
        {
            get { return _IdGerencia; }
            set { _IdGerencia = value; }
        }
        public int IdArchivo
        {
            get { return _IdArchivo; }
            set { _IdArchivo = value; }
        }
        public DateTime FechaInicio
        {
            get { return _FechaInicio; }
            set { _FechaInicio = value; }
        }
        public DateTime FechaFin
        {
            get { return _FechaFin; }
            set { _FechaFin = value; }
        }
        public int IdUsuario
        {
            get { return _IdUsuario; }
            set { _IdUsuario = value; }
        }
        public int IdEstado
        {
            get { return _IdEstado; }
            set { _IdEstado = value; }
        }
        public string CodigoDocumento { 
            get { return _CodigoDocumento; } 
            set { _CodigoDocumento = value; }
        }
        public string Documento
        {
            get { return _Documento; }
            set { _Documento = value; }
        }
    }
}
