/*
 * Serializable property bag carrying an IdContenido, an IdUnidad and item fields much like those
 * after the Detalle marker in InventarioCarga, plus text names for Serie and SubSerie. Several
 * values appear twice, as a raw value and as a Str-prefixed string: Valor and StrValor,
 * NivelArchivo and StrNivelArchivo, Estado and StrEstado. Each is an independent field, so setting
 * the raw value never updates its text form and callers must fill both.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class InventarioDetalle
    {
        /// <summary>
        /// MovimientoDetalle has an int property of the same name, IdContenido.
        /// </summary>
        private int _IdContenido;
        public int IdContenido { get { return _IdContenido; } set { _IdContenido = value; } }

        private int _IdUnidad;
        public int IdUnidad { get { return _IdUnidad; } set { _IdUnidad = value; } }

        /// <summary>
        /// IdSerie with Serie and IdSubSerie with SubSerie are stored separately, so the name
        /// matches the id only if the code that filled the object set both.
        /// </summary>
        private int _IdSerie;
        public int IdSerie { get { return _IdSerie; } set { _IdSerie = value; } }
        private string _Serie;
        public string Serie { get { return _Serie; } set { _Serie = value; } }

        private int _IdSubSerie;
        public int IdSubSerie { get { return _IdSubSerie; } set { _IdSubSerie = value; } }
        private string _SubSerie;
        public string SubSerie { get { return _SubSerie; } set { _SubSerie = value; } }

        private string _Descripcion;
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }

        private string _Valor;
        public string Valor { get { return _Valor; } set { _Valor = value; } }
        private string _StrValor;        
        public string StrValor { get { return _StrValor; } set { _StrValor = value; } }

        private int _NroRegistro;
        public int NroRegistro { get { return _NroRegistro; } set { _NroRegistro = value; } }

        private int _NroFolios;
        public int NroFolios { get { return _NroFolios; } set { _NroFolios = value; } }

        /// <summary>
        /// Both FechaExtrema values are ints defaulting to 0, and no ordering between start and end
        /// is enforced.
        /// </summary>
        private int _FechaExtrema_Inicio;
        public int FechaExtrema_Inicio { get { return _FechaExtrema_Inicio; } set { _FechaExtrema_Inicio = value; } }

        private int _FechaExtrema_Fin;
        public int FechaExtrema_Fin { get { return _FechaExtrema_Fin; } set { _FechaExtrema_Fin = value; } }

        private int _PeriodoRetencion;
        public int PeriodoRetencion { get { return _PeriodoRetencion; } set { _PeriodoRetencion = value; } }

        private int _NivelArchivo;
        public int NivelArchivo { get { return _NivelArchivo; } set { _NivelArchivo = value; } }
        private string _StrNivelArchivo;        
        public string StrNivelArchivo { get { return _StrNivelArchivo; } set { _StrNivelArchivo = value; } }

        private string _Observaciones;
        public string Observaciones { get { return _Observaciones; } set { _Observaciones = value; } }

        private int _Estado;
        public int Estado { get { return _Estado; } set { _Estado = value; } }
        private string _StrEstado;
        public string StrEstado { get { return _StrEstado; } set { _StrEstado = value; } }

        private string _PiezaDoc;
        public string PiezaDoc { get { return _PiezaDoc; } set { _PiezaDoc = value; } }
    }
}
