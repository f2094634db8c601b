/*
 * Serializable property bag whose IdMov is the same kind of int key that MovimientoDetalle carries
 * in its own IdMov, and which also holds an IdUnidad, NumeroUC and two precinto strings. Every
 * property reads and writes its backing field with no checks.
 */
using System;
namespace Caltavan.Inv.BE
{
    [Serializable]
    public class MovimientoCabecera
    {
        private int _IdMov;
        public int IdMov { get { return _IdMov; } set { _IdMov = value; } }

        private int _IdUnidad;
        public int IdUnidad { get { return _IdUnidad; } set { _IdUnidad = value; } }

        /// <summary>
        /// FechaRegistro and FechaModifica hold DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _FechaRegistro;
        public DateTime FechaRegistro { get { return _FechaRegistro; } set { _FechaRegistro = value; } }

        private string _NumeroUC;
        public string NumeroUC { get { return _NumeroUC; } set { _NumeroUC = value; } }

        private string _PrecintoActual;
        public string PrecintoActual { get { return _PrecintoActual; } set { _PrecintoActual = value; } }

        /// <summary>
        /// PrecintoActual and PrecintoAnterior are two unrelated strings; nothing here moves the
        /// current value into the previous one when it changes.
        /// </summary>
        private string _PrecintoAnterior;
        public string PrecintoAnterior { get { return _PrecintoAnterior; } set { _PrecintoAnterior = value; } }

        private int _IdUsuarioCrea;
        public int IdUsuarioCrea { get { return _IdUsuarioCrea; } set { _IdUsuarioCrea = value; } }

        private string _UsuarioCrea;
        public string UsuarioCrea { get { return _UsuarioCrea; } set { _UsuarioCrea = value; } }

        private int _IdUsuarioModifica;
        public int IdUsuarioModifica { get { return _IdUsuarioModifica; } set { _IdUsuarioModifica = value; } }

        private string _UsuarioModifica;
        public string UsuarioModifica { get { return _UsuarioModifica; } set { _UsuarioModifica = value; } }

        private DateTime _FechaModifica;
        public DateTime FechaModifica { get { return _FechaModifica; } set { _FechaModifica = value; } }

        /// <summary>
        /// Estado is an int here, whereas InventarioCabecera uses a bool.
        /// </summary>
        private int _Estado;
        public int Estado { get { return _Estado; } set { _Estado = value; } }
    }
}
