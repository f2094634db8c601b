/*
 * Serializable record describing a document type with an identifier, a description, and the
 * Gerencia it belongs to, given by both id and name. The properties store values without
 * validation.
 */
using System;

namespace Caltavan.Comun.BE
{
    [Serializable]
    public class TipoDocumento
    {

        private int _IdTipoDocumento = 0;
        private string _Descripcion;
        private int _IdGerencia;
        private string _Gerencia;

        public string Gerencia
        {
            get { return _Gerencia; }
            set { _Gerencia = value; }
        }

        /// <summary>
        /// IdTipo and IdTipoDocumento share _IdTipoDocumento, so they always hold the same value.
        /// For example, after IdTipo = 5, IdTipoDocumento returns 5, and the reverse also holds.
        /// </summary>
        public int IdTipo
        {
            get { return _IdTipoDocumento; }
            set { _IdTipoDocumento = value; }
        }

        public int IdTipoDocumento
        {
            get { return _IdTipoDocumento; }
            set { _IdTipoDocumento = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public int IdGerencia { get { return _IdGerencia; } set { _IdGerencia = value; } }


    }
}
