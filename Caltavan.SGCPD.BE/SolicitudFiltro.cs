/*
 * Bundles the criteria for a request search: a user, a state, an archive and a date range. There
 * are no checks, and unset values read 0 or DateTime.MinValue.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class SolicitudFiltro
    {
        int _IdUsuario;
        /// <summary>
        /// FechaInicio and FechaFin are not cross-checked, so a start later than the end is
        /// accepted as given.
        /// </summary>
        DateTime _FechaInicio;
        DateTime _FechaFin;
        int _IdEstado;
        int _IdArchivo;

        public int IdEstado
        {
            get { return _IdEstado; } 
            set { _IdEstado = value; }
        }
        public int IdArchivo
        {
            get { return _IdArchivo; } 
            set { _IdArchivo = value; }
        }
        public DateTime FechaFin
        {
            get { return _FechaFin; }
            set { _FechaFin = value; }
        }
        public DateTime FechaInicio
        {
            get { return _FechaInicio; }
            set { _FechaInicio = value; }
        }
        public int IdUsuario
        {
            get { return _IdUsuario; }
            set { _IdUsuario = value; }
        }
    }
}
