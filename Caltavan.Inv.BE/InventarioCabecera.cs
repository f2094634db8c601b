/*
 * Serializable property bag in which every property reads and writes its own private backing
 * field, with no validation or change tracking. Most ids travel beside a text counterpart, such as
 * IdArchivo with Archivo and IdSeccion with Seccion, and nothing here keeps a pair in step. Its
 * Estado is a bool, while InventarioCarga, InventarioDetalle and MovimientoCabecera use an int, so
 * copying between these types needs a conversion.
 */
using System;

namespace Caltavan.Inv.BE
{
    /// <summary>
    /// Serializers that honor SerializableAttribute, such as BinaryFormatter, write the private
    /// backing fields, so renaming a field such as _IdUnidad changes the stored form.
    /// </summary>
    [Serializable]
    public class InventarioCabecera
    {
        private int _IdUnidad;
        public int IdUnidad { get { return _IdUnidad; } set { _IdUnidad = value; } }

        private int _IdArchivo;
        public int IdArchivo { get { return _IdArchivo; } set { _IdArchivo = value; } }
        private string _Archivo;
        public string Archivo { get { return _Archivo; } set { _Archivo = value; } }

        private string _NumeroUC;
        public string NumeroUC { get { return _NumeroUC; } set { _NumeroUC = value; } }

        private string _Ubicacion;
        public string Ubicacion { get { return _Ubicacion; } set { _Ubicacion = value; } }

        private string _PrecintoActual;
        public string PrecintoActual { get { return _PrecintoActual; } set { _PrecintoActual = value; } }

        private int _IdFondoDoc;
        public int IdFondoDoc { get { return _IdFondoDoc; } set { _IdFondoDoc = value; } }
        private string _FondoDoc;
        public string FondoDoc { get { return _FondoDoc; } set { _FondoDoc = value; } }

        private int _IdSeccion;
        public int IdSeccion { get { return _IdSeccion; } set { _IdSeccion = value; } }
        private string _Seccion;
        public string Seccion { get { return _Seccion; } set { _Seccion = value; } }

        private int _IdSubSeccion;
        public int IdSubSeccion { get { return _IdSubSeccion; } set { _IdSubSeccion = value; } }
        private string _SubSeccion;
        public string SubSeccion { get { return _SubSeccion; } set { _SubSeccion = value; } }

        /// <summary>
        /// NumeroPaquetes is a plain int, so nothing here rejects zero or negative counts.
        /// </summary>
        private int _NumeroPaquetes;
        public int NumeroPaquetes { get { return _NumeroPaquetes; } set { _NumeroPaquetes = value; } }

        private string _CodigoBarra;
        public string CodigoBarra { get { return _CodigoBarra; } set { _CodigoBarra = value; } }

        private bool _Estado;
        public bool Estado { get { return _Estado; } set { _Estado = value; } }

        /// <summary>
        /// Unset DateTime fields such as FechaCrea and FechaModifica hold DateTime.MinValue, the
        /// struct default, rather than a null marker.
        /// </summary>
        private DateTime _FechaCrea;
        public DateTime FechaCrea { get { return _FechaCrea; } set { _FechaCrea = value; } }

        /// <summary>
        /// Creation and modification audit data is kept twice, as an int user id and a user name
        /// string, each set separately.
        /// </summary>
        private int _IdUsuarioCrea;
        public int IdUsuarioCrea { get { return _IdUsuarioCrea; } set { _IdUsuarioCrea = value; } }

        private string _UsuarioCrea;
        public string UsuarioCrea { get { return _UsuarioCrea; } set { _UsuarioCrea = value; } }
        private DateTime _FechaModifica;
        public DateTime FechaModifica { get { return _FechaModifica; } set { _FechaModifica = value; } }

        private int _IdUsuarioModifica;
        public int IdUsuarioModifica { get { return _IdUsuarioModifica; } set { _IdUsuarioModifica = value; } }

        private string _UsuarioModifica;
        public string UsuarioModifica { get { return _UsuarioModifica; } set { _UsuarioModifica = value; } }
    }
}
