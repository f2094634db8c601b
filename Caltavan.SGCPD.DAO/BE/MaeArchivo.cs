/*
 * Plain record pairing IdArchivo and Descripcion with a user and a Gerencia, each as an id plus
 * display text; MaeArchivoDAO writes back only the ids.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    public class MaeArchivo
    {
        public Int32 IdArchivo { get; set; }
        public String Descripcion { get; set; }
        public Int32 IdUsuario { get; set; }
        public String Usuario { get; set; }
        public Int32 IdGerencia { get; set; }
        public String Gerencia { get; set; }

    }
}
