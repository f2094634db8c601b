/*
 * Plain record of Id, Valor, Descripcion, Grupo and Habilitado that ParametrosDAO fills from rows
 * and sends whole to its stored procedures.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    public class Parametros
    {
        #region Declaración de Variables

        public Int32 Id { get; set; }
        public String Valor { get; set; }
        public String Descripcion { get; set; }
        public String Grupo { get; set; }
        public Boolean Habilitado { get; set; }

        #endregion
    }
}
