/*
 * Serializable property bag linking an IdMov, as held by MovimientoCabecera, to an IdContenido, as
 * held by InventarioDetalle, with a FechaRegistro and a TipoMovimiento.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class MovimientoDetalle
    {
        private int _IdMovDetalle;
        public int IdMovDetalle { get { return _IdMovDetalle; } set { _IdMovDetalle = value; } }

        private int _IdMov;
        public int IdMov { get { return _IdMov; } set { _IdMov = value; } }

        private DateTime _FechaRegistro;
        public DateTime FechaRegistro { get { return _FechaRegistro; } set { _FechaRegistro = value; } }

        /// <summary>
        /// TipoMovimiento is a bare int with no range check.
        /// </summary>
        private int _TipoMovimiento;
        public int TipoMovimiento { get { return _TipoMovimiento; } set { _TipoMovimiento = value; } }

        private int _IdContenido;
        public int IdContenido { get { return _IdContenido; } set { _IdContenido = value; } }

    }
}
