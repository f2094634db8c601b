/*
 * Serializable holder pairing an integer IdFondoDoc with a Descripcion string; setters store any
 * value unchecked, including null or zero.
 */
using System;

namespace Caltavan.Inv.BE
{
    [Serializable]
    public class FondoDocumental
    {
        private int _IdFondoDoc;
        public int IdFondoDoc { get { return _IdFondoDoc; } set { _IdFondoDoc = value; } }

        private string _Descripcion;
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }
    }
}
