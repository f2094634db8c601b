/*
 * Holds an IdGerencia and Descripcion pair that GerenciaDAO reads and writes.
 */
using System;

namespace Caltavan.SGCPD.BE
{   public class Gerencia
    {
        #region Atributos

        public Int32 IdGerencia { get; set; }
        public String Descripcion { get; set; }

        #endregion


    }
}
