/*
 * Serializable flat record that holds fields such as NumeroUC, Ubicacion and NumeroPaquetes
 * alongside the fields after the Detalle marker, so one instance carries both sets of values in a
 * single row. Unlike InventarioCabecera it carries only ids, not their text names, and a single
 * IdUsuario with FechaCarga instead of separate create and modify audit fields. Every property
 * simply reads or writes its backing field.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class InventarioCarga
    {
        private int _IdArchivo;
        public int IdArchivo { get { return _IdArchivo; } set { _IdArchivo = value; } }

        private string _NumeroUC;
        public string NumeroUC { get { return _NumeroUC; } set { _NumeroUC = value; } }

        private string _Ubicacion;
        public string Ubicacion { get { return _Ubicacion; } set { _Ubicacion = value; } }

        private string _PrecintoActual;
        public string PrecintoActual { get { return _PrecintoActual; } set { _PrecintoActual = value; } }

        private int _IdFondoDoc;

        public int IdFondoDoc { get { return _IdFondoDoc; } set { _IdFondoDoc = value; } }

        private int _IdSeccion;
        public int IdSeccion { get { return _IdSeccion; } set { _IdSeccion = value; } }

        private int _IdSubSeccion;
        public int IdSubSeccion { get { return _IdSubSeccion; } set { _IdSubSeccion = value; } }

        private int _NumeroPaquetes;
        public int NumeroPaquetes { get { return _NumeroPaquetes; } set { _NumeroPaquetes = value; } }

        private int _IdUsuario;
        public int IdUsuario { get { return _IdUsuario; } set { _IdUsuario = value; } }

        /// <summary>
        /// FechaCarga holds DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _FechaCarga;
        public DateTime FechaCarga { get { return _FechaCarga; } set { _FechaCarga = value; } }

        //Detalle
        private int _IdSerie;
        public int IdSerie { get { return _IdSerie; } set { _IdSerie = value; } }

        private int _IdSubSerie;
        public int IdSubSerie { get { return _IdSubSerie; } set { _IdSubSerie = value; } }

        private string _PiezaDoc;
        public string PiezaDoc { get { return _PiezaDoc; } set { _PiezaDoc = value; } }

        private string _Descripcion;
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }

        /// <summary>
        /// Valor is stored as a string with no parsing or format check.
        /// </summary>
        private string _Valor;
        public string Valor { get { return _Valor; } set { _Valor = value; } }

        private int _NroRegistro;
        public int NroRegistro { get { return _NroRegistro; } set { _NroRegistro = value; } }

        private int _NroFolios;
        public int NroFolios { get { return _NroFolios; } set { _NroFolios = value; } }

        /// <summary>
        /// FechaExtrema_Inicio and FechaExtrema_Fin are ints, not DateTime, and nothing here checks
        /// that Inicio is no greater than Fin.
        /// </summary>
        private int _FechaExtrema_Inicio;
        public int FechaExtrema_Inicio { get { return _FechaExtrema_Inicio; } set { _FechaExtrema_Inicio = value; } }

        private int _FechaExtrema_Fin;
        public int FechaExtrema_Fin { get { return _FechaExtrema_Fin; } set { _FechaExtrema_Fin = value; } }

        /// <summary>
        /// PeriodoRetencion and NivelArchivo are bare ints; unlike InventarioDetalle there is no
        /// text counterpart such as StrNivelArchivo here.
        /// </summary>
        private int _PeriodoRetencion;
        public int PeriodoRetencion { get { return _PeriodoRetencion; } set { _PeriodoRetencion = value; } }

        private int _NivelArchivo;
        public int NivelArchivo { get { return _NivelArchivo; } set { _NivelArchivo = value; } }

        private string _Observaciones;
        public string Observaciones { get { return _Observaciones; } set { _Observaciones = value; } }

        /// <summary>
        /// Estado is an int, matching InventarioDetalle and MovimientoCabecera, while
        /// InventarioCabecera uses a bool for its Estado.
        /// </summary>
        private int _Estado;
        public int Estado { get { return _Estado; } set { _Estado = value; } }
    }
}
