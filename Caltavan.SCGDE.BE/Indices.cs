/*
 * Serializable flat record keyed by IdDocumento that holds type and area ids next to their text,
 * plus Titulo, Fecha, PalabrasClave, Destinatario, Emisor and Numero, all as plain get/set
 * properties.
 */
using System;

namespace Caltavan.SCGDE.BE
{
    [Serializable]
    public class Indices
    {
        private int _IdDocumento;
        /// <summary>
        /// IdTipo and Tipo, like IdArea and Area, are set separately, and nothing here keeps an id
        /// in step with its text, so whoever fills the object must set both.
        /// </summary>
        private int _IdTipo;
        private string _Tipo;
        private int _IdArea;
        private string _Area;
        private string _Titulo;
        private DateTime _Fecha;
        /// <summary>
        /// Stored as one string; the class never splits it into separate words.
        /// </summary>
        private string _PalabrasClave;
        private string _Destinatario;
        private string _Emisor;
        /// <summary>
        /// Numero is a string rather than an int, so values are kept exactly as written, including
        /// leading zeros or non-digit characters.
        /// </summary>
        private string _Numero;

        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        public string Area
        {
            get { return _Area; }
            set { _Area = value; }
        }

        public int IdDocumento
        {
            get { return _IdDocumento; }
            set { _IdDocumento = value; }
        }
        public int IdTipo
        {
            get { return _IdTipo; }
            set { _IdTipo = value; }
        }
        public int IdArea
        {
            get { return _IdArea; }
            set { _IdArea = value; }
        }
        public string Titulo
        {
            get { return _Titulo; }
            set { _Titulo = value; }
        }
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }
        public string PalabrasClave
        {
            get { return _PalabrasClave; }
            set { _PalabrasClave = value; }
        }
        public string Destinatario
        {
            get { return _Destinatario; }
            set { _Destinatario = value; }
        }
        public string Emisor
        {
            get { return _Emisor; }
            set { _Emisor = value; }
        }
        public string Numero
        {
            get { return _Numero; }
            set { _Numero = value; }
        }
    }

}
