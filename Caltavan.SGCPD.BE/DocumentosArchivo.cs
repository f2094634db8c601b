/*
 * Carries one archived document as a flat bag of settable values. It mixes numeric ids with text
 * columns that describe some of them, such as IdGerencia with Gerencia, IdTIpoDocumento with
 * TipoDocumento, IdTipoProceso with TipoProceso, and Estado with EstadoDocumento. No property
 * keeps such a pair in step, so a caller that changes an id must also refresh the text, or the two
 * disagree. It also has both an int IdDocumento and a Guid IdDocumento_Temp, and neither is filled
 * from the other.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class DocumentosArchivo
    {
        /// <summary>
        /// Set separately from _IdDocumento. A caller that relies on this key must assign it
        /// explicitly, because nothing in the class generates it.
        /// </summary>
        Guid _IdDocumento_Temp;

        int _IdDocumento;
        int _IdArchivo;
        int _IdGerencia;
        int _IdEmpresa;
        int _IdTramite;
        string _Descripcion;
        string _Numero;
        /// <summary>
        /// The numeric state lives here as an int, while _EstadoDocumento below is a separate
        /// string. Assigning one leaves the other unchanged.
        /// </summary>
        int _Estado;
        int _IdTIpoDocumento;
        int _IdTipoProceso;
        /// <summary>
        /// The year is a string, so sorting or comparing it is textual: for example, "9" orders
        /// after "10" under ordinal comparison.
        /// </summary>
        string _Anho;
        string _Archivo;
        DateTime _Fecha;
        string _UbicacionFisica;
        int _IdCartera;
        /// <summary>
        /// Text fields from here down have no setter logic tying them to their ids, and _Area has
        /// no numeric id in this class at all.
        /// </summary>
        string _Gerencia;
        string _Area;
        string _EstadoDocumento;
        string _TipoDocumento;
        string _TipoProceso;
        string _CodigoDocumento;

        /// <summary>
        /// Free text with no format rule here; it stays null until assigned.
        /// </summary>
        public string UbicacionFisica
        {
            get { return _UbicacionFisica; }
            set { _UbicacionFisica = value; }
        }

        public int IdCartera { 
            get { return _IdCartera; } 
            set { _IdCartera = value; }
        }
            
        /// <summary>
        /// Reads DateTime.MinValue when never assigned. That is the only way to tell an unset date
        /// from this class alone.
        /// </summary>
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        public string CodigoDocumento { 
            get { return _CodigoDocumento; }
            set { _CodigoDocumento = value; }
        }
            
        public string TipoProceso { 
            get { return _TipoProceso; } 
            set { _TipoProceso = value; }
        }
            
        public string TipoDocumento { 
            get { return _TipoDocumento; } 
            set { _TipoDocumento = value; }
        }
            
        public string EstadoDocumento { 
            get { return _EstadoDocumento; } 
            set { _EstadoDocumento = value; }
        }

        public string Area {
            get { return _Area; }
            set { _Area = value; }
        }
        public string Gerencia
        {
            get { return _Gerencia; }
            set { _Gerencia = value; }
        }

        public string Archivo
        {
            get { return _Archivo; }
            set { _Archivo = value; }
        }

        public Guid IdDocumento_Temp
        {
            get { return _IdDocumento_Temp; }
            set { _IdDocumento_Temp = value; }
        }
        public int IdDocumento
        {
            get { return _IdDocumento; }
            set { _IdDocumento = value; }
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
        public int IdEmpresa
        {
            get { return _IdEmpresa; }
            set { _IdEmpresa = value; }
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
        public string Numero
        {
            get { return _Numero; }
            set { _Numero = value; }
        }
        public int Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }
        public int IdTIpoDocumento
        {
            get { return _IdTIpoDocumento; }
            set { _IdTIpoDocumento = value; }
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

    }
}
