/*
 * Extends Archivos with a Guid IdDocumentoTemp, kept separate from the inherited int IdDocumento.
 */
using System;

namespace Caltavan.SCGDE.BE
{
    [Serializable]
    public class Archivos_Temp : Archivos
    {
        private Guid _IdDocumento;

        public Guid IdDocumentoTemp
        {
            get { return _IdDocumento; }
            set { _IdDocumento = value; }
        }
    }

}
