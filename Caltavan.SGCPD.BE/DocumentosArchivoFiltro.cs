/*
 * Bundles optional criteria for searching archived documents. The class has no flag saying which
 * criteria are in use, so an unset int reads 0, an unset string null and an unset date
 * DateTime.MinValue. Any consumer has to treat those defaults as "not given".
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class DocumentosArchivoFiltro
    {
        int _IdArchivo;
        int _IdGerencia;
        /// <summary>
        /// This numeric area id has no counterpart in DocumentosArchivo, which carries the area
        /// only as the text Area.
        /// </summary>
        int _IdArea;
        string _Descripcion;
        /// <summary>
        /// FechaInicio and FechaFin are independent setters. Nothing here checks that the start is
        /// not after the end.
        /// </summary>
        DateTime _FechaInicio;
        DateTime _FechaFin;
        int _IdTipoDocumento;
        int _IdEstado;
        int _IdTipoProceso;
        /// <summary>
        /// Year as a string, matching DocumentosArchivo.Anho, so a filter value must use the same
        /// text form to match.
        /// </summary>
        string _Anho;
        string _CodigoDocumento;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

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
        public int IdArea
        {
            get { return _IdArea; }
            set { _IdArea = value; }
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
        public int IdTipoDocumento
        {
            get { return _IdTipoDocumento; }
            set { _IdTipoDocumento = value; }
        }
        public int IdEstado
        {
            get { return _IdEstado; }
            set { _IdEstado = value; }
        }
        public int IdTipoProceso
        {
            get { return _IdTipoProceso; }
            set { _IdTipoProceso = value; }
        }

        public string Anho
        {
            get { return _Anho; }
            set { _Anho = value; }
        }

        public string CodigoDocumento { 
            get { return _CodigoDocumento; } 
            set { _CodigoDocumento = value; }
        }
            
    }
}
