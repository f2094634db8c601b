/*
 * Data access for a workflow tracking search and its lookup lists over an Oracle database, with
 * every result returned as a DataTable. Three search methods share one shape: NumReg counts,
 * ListarBusqueda returns one page, and ListarBusqueda2 returns all rows. Each builds the same
 * joins, optional form-field filters and IN-subquery as text, then binds the user-supplied strings
 * through AgregarParametros, whose tests must match the placeholders written into the text. The
 * two listings first call ListarCampos to learn which extra form-field columns to add. Each method
 * opens and disposes its own connection from the stored connection string.
 */
using Caltavan.SGCPD.BE;
using System;
using System.Data;
using System.Data.OracleClient;
using System.Text;
using System.Configuration;


namespace Caltavan.SGCPD.DAO
{
    /// <summary>
    /// The only state set up at construction is the connection string and the CnOra object. Each
    /// method below works on its own connection, so calls do not depend on one another or on their
    /// order.
    /// </summary>
    public class TramiteDAO
    {
        /// <summary>
        /// Public OracleConnection built from cad by the constructor. It is not opened there.
        /// </summary>
        public OracleConnection CnOra;
        /// <summary>
        /// Connection string read once in the constructor. Every query method creates a fresh
        /// OracleConnection from it, so connections are not shared between calls.
        /// </summary>
        string cad;
        public TramiteDAO()
        {
            // ConfigurationManager.ConnectionStrings returns null for a name it does not know, so
            // a missing entry makes this line throw NullReferenceException and construction fails.
            cad = ConfigurationManager.ConnectionStrings["CALTAVAN_ORA"].ConnectionString;
            CnOra = new OracleConnection(cad);
        }

        /// <summary>
        /// Returns the inbox field configuration (IdCampo, Titulo, FlagInicio, Contenido and the
        /// keys) for one process. NumReg, ListarBusqueda and ListarBusqueda2 call it before
        /// building their own query, and the two listings turn each returned row into extra select
        /// columns.
        /// </summary>
        public DataTable ListarCampos()
        {
            // Restricts to process 1 and to the version flagged both current (EsActual) and in
            // production (EnProduccion). The join also matches IdFormulario, so only fields of the
            // form tied to that version are kept. The listings read FlagInicio, Contenido, IdCampo
            // and Titulo by name, so renaming these columns breaks their loops.
            string strSQL = "select  wfbe.IdProceso,  wfbe.IdVersion, wfbe.IdFormulario, wfbe.IdCampo, ";
            strSQL += " wfbe.Titulo, wfbe.FlagInicio, wfbe.Contenido from WF_BandejaEntradaCampo wfbe  ";
            strSQL += " inner join WF_Procesoversion wfpv on wfpv.idproceso=wfbe.idproceso  and wfpv.idversion=wfbe.idversion  ";
            strSQL += " and wfpv.idformulario=wfbe.idformulario  where wfbe.IdProceso=1 and wfpv.EsActual='S' and wfpv.EnProduccion='S'  ";

            // The using blocks close and dispose the connection and command even though the method
            // returns from inside them. The filled DataTable holds disconnected data and stays
            // usable after the connection closes.
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                using (OracleCommand CMD = new OracleCommand(strSQL, CN))
                {
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Returns how many rows the search would produce, for use alongside ListarBusqueda when
        /// paging. Its FROM, joins and WHERE must stay the same as in the listings, without the
        /// select list and row numbering; otherwise the count and the pages disagree. Integer
        /// filters equal to 0 and string filters equal to empty are skipped. str_EstadoTransaccion
        /// uses "0" as its skip value. A null string argument throws NullReferenceException at its
        /// first .Equals call.
        /// </summary>
        public int NumReg(int num_pIdArea, int num_pIdUsuario, int num_pIdProcesoDestino, string str_pCodigoDocumentoRegistro, string str_pNroDocumentoInterno,
                                                        string str_pNroDocumentoExterno, int num_pIdPrioridad, int num_pIdEmpresaOrigen, string str_pAsuntoSumilla, string str_pCodigoBarras,
                                                        string dat_pFechaRegistroInicio, string dat_pFechaRegistroFin, string str_EstadoTransaccion)
        {
            DataTable Dt = ListarCampos();
          
            StringBuilder strSQL = new StringBuilder();
            // COUNT(1) counts the joined rows of the outer query, not distinct transactions. The
            // IN-subquery further down only decides which transactions qualify.
            strSQL.Append(" SELECT COUNT(1) ");
            strSQL.Append(" 	FROM WF_REGISTROSEGUIMIENTO WFRS ");
            strSQL.Append(" 	INNER JOIN SG_USUARIO SGUORIGEN");
            strSQL.Append(" 	ON    WFRS.IDUSUARIOORIGEN=SGUORIGEN.IDUSUARIO ");
            strSQL.Append(" 	INNER JOIN SG_USUARIO SGUDESTINO  ");
            strSQL.Append(" 	ON    WFRS.IDUSUARIODESTINO=SGUDESTINO.IDUSUARIO  ");
            strSQL.Append(" 	INNER JOIN WF_ACTIVIDAD WFAORIGEN ");
            strSQL.Append(" 	ON    WFRS.IDACTIVIDADORIGEN=WFAORIGEN.IDACTIVIDAD ");
            strSQL.Append(" 	AND WFRS.IDPROCESOORIGEN=WFAORIGEN.IDPROCESO");
            strSQL.Append(" 	AND WFRS.IDVERSIONORIGEN=WFAORIGEN.IDVERSION  ");
            strSQL.Append(" 	INNER JOIN WF_ACTIVIDAD WFADESTINO");
            strSQL.Append("  ON   WFRS.IDACTIVIDADDESTINO=WFADESTINO.IDACTIVIDAD	");
            strSQL.Append(" 	AND WFRS.IDPROCESODESTINO=WFADESTINO.IDPROCESO");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFADESTINO.IDVERSION");
            // Both process-version joins require EsActual='S' and EnProduccion='S'. A tracking row
            // whose origin or destination version is not the current production one therefore
            // drops out.
            strSQL.Append(" 	inner join WF_Procesoversion WFPVOrigen");
            strSQL.Append(" 	on WFRS.IdProcesoOrigen = WFPVOrigen.IdProceso");
            strSQL.Append(" 	and WFRS.IdVersionOrigen = WFPVOrigen.IdVersion");
            strSQL.Append(" 	  and WFPVOrigen.EsActual ='S'");
            strSQL.Append(" 	  and WFPVOrigen.EnProduccion = 'S'");
            strSQL.Append("  inner join WF_Proceso WFPOrigen	");
            strSQL.Append(" 	on WFPVOrigen.IdProceso =  WFPOrigen.IdProceso");
            strSQL.Append(" 	inner join WF_Procesoversion WFPVDestino");
            strSQL.Append(" 	on WFRS.IdProcesoDestino = WFPVDestino.IdProceso");
            strSQL.Append(" 	and WFRS.IdVersionDestino = WFPVDestino.IdVersion");
            strSQL.Append(" 	and WFPVDestino.EsActual ='S'");
            strSQL.Append(" 	and WFPVDestino.EnProduccion = 'S'");
            strSQL.Append(" 	inner join WF_Proceso WFPDestino");
            strSQL.Append(" 	on WFPVDestino.IdProceso =  WFPDestino.IdProceso");
            // WFEADESTINO is the state of the destination activity. The optional state filter near
            // the end compares its idestado, not the transaction's own state.
            strSQL.Append(" 	INNER JOIN WF_ESTADO WFEADESTINO");
            strSQL.Append("	ON WFEADESTINO.IDESTADO = WFADESTINO.IDESTADO");
            strSQL.Append(" 	INNER JOIN WF_REGISTROTRANSACCION WFRT");
            strSQL.Append("	ON WFRS.IDTRANSACCION = WFRT.IDTRANSACCION");
            strSQL.Append(" 	AND WFRS.IDORGANIZACION = WFRT.IDORGANIZACION");
            // The transaction-state description must exist under 'EstadoTransaccion' because this
            // is an inner join. The time-unit description under 'MedidaTiempo' is a left join, so
            // a row with no matching unit is still kept and gets a null unit.
            strSQL.Append(" 	INNER JOIN WF_ESTADOAPLICACION WFEA");
            strSQL.Append(" 	ON WFRT.ESTADOTRANSACCION = WFEA.VALOR");
            strSQL.Append(" 	AND WFEA.ESTADOAPLICACION = 'EstadoTransaccion'");
            strSQL.Append(" 	LEFT JOIN WF_ESTADOAPLICACION WFEAM");
            strSQL.Append(" 	ON WFRS.IDMEDIDADESTINO = WFEAM.VALOR");
            strSQL.Append(" 	AND WFEAM.ESTADOAPLICACION = 'MedidaTiempo'");
            strSQL.Append(" 	INNER JOIN WF_FORMULARIO WF");
            strSQL.Append(" 	ON WFPVDestino.IDFORMULARIO = WF.IDFORMULARIO");
            // Each optional filter adds a pair of inner joins on registered form values.
            // WF_FormularioCampo ties the field to the destination form, and
            // WF_RegistroFormulariocampo supplies the stored value for this transaction and
            // organization. Because both are inner joins, a transaction with no value for that
            // field is dropped. Here field 8 is compared with num_pIdArea, appended as digits, so
            // no parameter is needed.
            if (!num_pIdArea.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC0	 ");
                strSQL.Append(" on WF.IdFormulario = WFC0.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC0 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC0.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC0.IdOrganizacion  ");
                strSQL.Append(" and WFRFC0.IdFormulario =WFC0.IdFormulario	 ");
                strSQL.Append(" and  WFRFC0.IdCampo =WFC0.IdCampo	 ");
                strSQL.Append(" And WFRFC0.idCampo = 8 ");
                strSQL.Append(" and  WFRFC0.Valor =");
                strSQL.Append(num_pIdArea);
            }
            // Field 23 must equal to_number of the bound text. Leading zeros in the input do not
            // matter, so '0042' matches a value equal to 42. Non-numeric input makes Oracle raise
            // an error when the command runs.
            if (!str_pNroDocumentoInterno.Equals(string.Empty) && !str_pNroDocumentoInterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC1	 ");
                strSQL.Append(" on WF.IdFormulario = WFC1.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC1 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC1.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC1.IdOrganizacion  ");
                strSQL.Append(" and WFRFC1.IdFormulario =WFC1.IdFormulario	 ");
                strSQL.Append(" and  WFRFC1.IdCampo =WFC1.IdCampo	 ");
                strSQL.Append(" And WFRFC1.idCampo = 23");
                strSQL.Append(" and  WFRFC1.Valor =");
                strSQL.Append("to_number(:pNroDocumentoInterno)");
            }
            // Field 3 uses a contains match. The bound text is placed between '%' signs inside
            // SQL, so an input of 'AB' matches any stored value containing AB. Because the
            // wildcards are added in SQL, AgregarParametros can bind the raw text.
            if (!str_pNroDocumentoExterno.Equals(string.Empty) && !str_pNroDocumentoExterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC2	 ");
                strSQL.Append(" on WF.IdFormulario = WFC2.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC2 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC2.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC2.IdOrganizacion  ");
                strSQL.Append(" and WFRFC2.IdFormulario =WFC2.IdFormulario	 ");
                strSQL.Append(" and  WFRFC2.IdCampo =WFC2.IdCampo	 ");
                strSQL.Append(" And WFRFC2.idCampo = 3");
                strSQL.Append(" and  WFRFC2.Valor like '%' || ");
                strSQL.Append(":pNroDocumentoExterno");
                strSQL.Append(" || '%'");
            }
            // num_pIdPrioridad (field 9) and num_pIdEmpresaOrigen (field 5, next block) are
            // integers compared exactly, and 0 skips each filter.
            if (!num_pIdPrioridad.Equals(0))
            {

                strSQL.Append(" inner join WF_FormularioCampo WFC3	 ");
                strSQL.Append(" on WF.IdFormulario = WFC3.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC3 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC3.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC3.IdOrganizacion  ");
                strSQL.Append(" and WFRFC3.IdFormulario =WFC3.IdFormulario	 ");
                strSQL.Append(" and  WFRFC3.IdCampo =WFC3.IdCampo	 ");
                strSQL.Append(" And WFRFC3.idCampo = 9");
                strSQL.Append(" and  WFRFC3.Valor =");
                strSQL.Append(num_pIdPrioridad.ToString());
            }
            if (!num_pIdEmpresaOrigen.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC4	 ");
                strSQL.Append(" on WF.IdFormulario = WFC4.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC4 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC4.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC4.IdOrganizacion  ");
                strSQL.Append(" and WFRFC4.IdFormulario =WFC4.IdFormulario	 ");
                strSQL.Append(" and  WFRFC4.IdCampo =WFC4.IdCampo	 ");
                strSQL.Append(" And WFRFC4.idCampo = 5");
                strSQL.Append(" and  WFRFC4.Valor =");
                strSQL.Append(num_pIdEmpresaOrigen.ToString());
            }
            // Field 22 gets the same '%' wrapping as the external number, so this is also a
            // contains match on the bound text.
            if (!str_pAsuntoSumilla.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC5	 ");
                strSQL.Append(" on WF.IdFormulario = WFC5.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC5 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC5.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC5.IdOrganizacion  ");
                strSQL.Append(" and WFRFC5.IdFormulario =WFC5.IdFormulario	 ");
                strSQL.Append(" and  WFRFC5.IdCampo =WFC5.IdCampo	 ");
                strSQL.Append(" And WFRFC5.idCampo = 22");
                strSQL.Append(" and  WFRFC5.Valor like '%' || ");
                strSQL.Append(":pAsuntoSumilla");
                strSQL.Append(" || '%'");
            }
            // The filter on field 13 is added to the outer joins only. The subquery below has no
            // counterpart, so this filter narrows rows after the candidate transactions have been
            // chosen.
            if (!str_pCodigoBarras.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC6	 ");
                strSQL.Append(" on WF.IdFormulario = WFC6.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC6 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC6.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC6.IdOrganizacion  ");
                strSQL.Append(" and WFRFC6.IdFormulario =WFC6.IdFormulario	 ");
                strSQL.Append(" and  WFRFC6.IdCampo =WFC6.IdCampo	 ");
                strSQL.Append(" And WFRFC6.idCampo = 13");
                strSQL.Append(" and  WFRFC6.Valor like '%' || ");
                strSQL.Append(":pCodigoBarras");
                strSQL.Append(" || '%'");
            }
            // The IN-subquery picks candidate transaction ids. Its aliases (WFRS, WF, WFA, WFPV,
            // WFRT, WFRFCn) reuse or resemble outer names but refer to its own tables inside the
            // parenthesis. It repeats the field filters and adds the process and user conditions,
            // which appear nowhere in the outer part.
            strSQL.Append(" WHERE WFRS.IDTRANSACCION IN(");
            strSQL.Append("SELECT DISTINCT WFRS.IDTRANSACCION");
            strSQL.Append(" FROM WF_REGISTROSEGUIMIENTO WFRS");
            strSQL.Append(" 	INNER JOIN  	 ");
            strSQL.Append(" 	WF_ACTIVIDAD WFA  ON  	 ");
            strSQL.Append(" 	WFRS.IDPROCESODESTINO=WFA.IDPROCESO    	 ");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFA.IDVERSION    	 ");
            strSQL.Append(" 	AND WFRS.IDACTIVIDADDESTINO=WFA.IDACTIVIDAD    	 ");
            strSQL.Append(" 	INNER JOIN    	 ");
            strSQL.Append(" 	WF_PROCESOVERSION WFPV  ON  	 ");
            strSQL.Append(" 	WFRS.IDPROCESODESTINO=WFPV.IDPROCESO    	 ");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFPV.IDVERSION    	 ");
            strSQL.Append(" 	INNER JOIN  	 ");
            strSQL.Append(" 	WF_REGISTROTRANSACCION WFRT    ON  	 ");
            strSQL.Append(" 	WFRS.IDTRANSACCION=WFRT.IDTRANSACCION   	 ");
            strSQL.Append(" 	AND WFRS.IDORGANIZACION=WFRT.IDORGANIZACION    	 ");
            strSQL.Append(" 	INNER JOIN	 ");
            strSQL.Append(" 	WF_ESTADO WFE ON	 ");            
            strSQL.Append(" 	WFA.IDESTADO=WFE.IDESTADO	 ");
            strSQL.Append(" 	INNER JOIN WF_FORMULARIO WF ");
            strSQL.Append(" 	ON WFPV.IDFORMULARIO = WF.IDFORMULARIO ");
            // These joins are the subquery's copies of the outer field filters. Each must stay in
            // step with its outer twin and with AgregarParametros, because a placeholder written
            // in either place needs its bound parameter.
            if (!num_pIdArea.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC0	 ");
                strSQL.Append(" on WF.IdFormulario = WFC0.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC0 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC0.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC0.IdOrganizacion  ");
                strSQL.Append(" and WFRFC0.IdFormulario =WFC0.IdFormulario	 ");
                strSQL.Append(" and  WFRFC0.IdCampo =WFC0.IdCampo	 ");
                strSQL.Append(" And WFRFC0.idCampo = 8");
                strSQL.Append(" and  WFRFC0.Valor =");
                strSQL.Append(num_pIdArea.ToString());
            }
            if (!str_pNroDocumentoInterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC1	 ");
                strSQL.Append(" on WF.IdFormulario = WFC1.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC1 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC1.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC1.IdOrganizacion  ");
                strSQL.Append(" and WFRFC1.IdFormulario =WFC1.IdFormulario	 ");
                strSQL.Append(" and  WFRFC1.IdCampo =WFC1.IdCampo	 ");
                strSQL.Append(" And WFRFC1.idCampo = 23");
                strSQL.Append(" and  WFRFC1.Valor =");
                strSQL.Append("to_number(:pNroDocumentoInterno)");
            }
            if (!str_pNroDocumentoExterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC2	 ");
                strSQL.Append(" on WF.IdFormulario = WFC2.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC2 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC2.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC2.IdOrganizacion  ");
                strSQL.Append(" and WFRFC2.IdFormulario =WFC2.IdFormulario	 ");
                strSQL.Append(" and  WFRFC2.IdCampo =WFC2.IdCampo	 ");
                strSQL.Append(" And WFRFC2.idCampo = 3");
                strSQL.Append(" and  WFRFC2.Valor like '%' || ");
                strSQL.Append(":pNroDocumentoExterno");
                strSQL.Append(" || '%' ");
            }
            if (!num_pIdPrioridad.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC3	 ");
                strSQL.Append(" on WF.IdFormulario = WFC3.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC3 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC3.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC3.IdOrganizacion  ");
                strSQL.Append(" and WFRFC3.IdFormulario =WFC3.IdFormulario	 ");
                strSQL.Append(" and  WFRFC3.IdCampo =WFC3.IdCampo	 ");
                strSQL.Append(" And WFRFC3.idCampo = 9");
                strSQL.Append(" and  WFRFC3.Valor =");
                strSQL.Append(num_pIdPrioridad.ToString());
            }
            if (!num_pIdEmpresaOrigen.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC4	 ");
                strSQL.Append(" on WF.IdFormulario = WFC4.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC4 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC4.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC4.IdOrganizacion  ");
                strSQL.Append(" and WFRFC4.IdFormulario =WFC4.IdFormulario	 ");
                strSQL.Append(" and  WFRFC4.IdCampo =WFC4.IdCampo	 ");
                strSQL.Append(" And WFRFC4.idCampo = 5");
                strSQL.Append(" and  WFRFC4.Valor =");
                strSQL.Append(num_pIdEmpresaOrigen);
            }
            if (!str_pAsuntoSumilla.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC5	 ");
                strSQL.Append(" on WF.IdFormulario = WFC5.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC5 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC5.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC5.IdOrganizacion  ");
                strSQL.Append(" and WFRFC5.IdFormulario =WFC5.IdFormulario	 ");
                strSQL.Append(" and  WFRFC5.IdCampo =WFC5.IdCampo	 ");
                strSQL.Append(" And WFRFC5.idCampo = 22");
                strSQL.Append(" and  WFRFC5.Valor like '%' || ");
                strSQL.Append(":pAsuntoSumilla");
                strSQL.Append(" || '%'");
            }
            // The optional process condition ends in ' AND ', and the constant 1=1 always follows,
            // so the clause is valid whether or not that condition is added. For example, process
            // 0 with user 7 gives 'WHERE 1=1 AND WFRS.IDUSUARIODESTINO=7 AND WFPV.ESACTUAL...'.
            // Process 4 with user 0 gives 'WHERE WFRS.IDPROCESODESTINO = 4 AND 1=1 AND
            // WFPV.ESACTUAL...'.
            strSQL.Append(" WHERE ");

            if (!num_pIdProcesoDestino.Equals(0))
            {
                strSQL.Append("	WFRS.IDPROCESODESTINO = ");
                strSQL.Append(num_pIdProcesoDestino + " AND  ");   
            }
            strSQL.Append(" 1=1");
            // The user test runs on the subquery's tracking rows, which carry no FLAGACTUAL
            // condition. A transaction therefore qualifies if any of its tracking rows has that
            // destination user.
            if (!num_pIdUsuario.Equals(0))
            {
                strSQL.Append("  AND  WFRS.IDUSUARIODESTINO=" + num_pIdUsuario.ToString());
            }

            // The ')' at the end of the next line closes the IN-subquery. Every condition appended
            // after it applies to the outer query.
            strSQL.Append(" AND WFPV.ESACTUAL='S' ");
            strSQL.Append(" AND WFPV.ENPRODUCCION='S')  ");
            // FLAGACTUAL='S' on the outer tracking rows limits each qualifying transaction to the
            // rows flagged as current.
            strSQL.Append(" AND WFRS.FLAGACTUAL='S' ");

            // Compares the transaction's internal code with to_number of the bound text, so
            // leading zeros in the input are ignored.
            if (!str_pCodigoDocumentoRegistro.Equals(string.Empty))
            {
                strSQL.Append(" AND WFRT.CodigoDocumentoInterno=to_number(:pCodigoDocumentoRegistro)");
            }    
            // The range is inclusive at both ends. The start is midnight of the start day, and '
            // 23:59:59' is appended to the end text before to_date, so records from anywhere in
            // the final day are included. Both placeholders are always present, so both strings
            // are required and must be in dd/mm/yyyy form for to_date to read them.
            strSQL.Append(" AND WFRT.FECHACREACION BETWEEN ");
            strSQL.Append("to_date(:pFechaRegistroInicio,'dd/mm/yyyy')");
            strSQL.Append(" AND ");
            strSQL.Append("to_date(:pFechaRegistroFin || ' 23:59:59','dd/mm/yyyy hh24:mi:ss')");

            // The value "0" means any state. Any other value is bound as text and compared with
            // the destination activity's state id.
            if (!str_EstadoTransaccion.Equals("0"))
            {
                strSQL.Append(" and WFEADESTINO.idestado = ");
                strSQL.Append(":pEstadoTransaccion");
            }
            int Cantidad = 0;

            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                using (OracleCommand CMD = new OracleCommand(strSQL.ToString(), CN))
                {
                    // Parameters are added once the text is complete. AgregarParametros applies
                    // the same empty and "0" tests used above, so each placeholder name gets one
                    // parameter. This holds even when the name is written both in the outer joins
                    // and in the subquery.
                    AgregarParametros(CMD, str_pCodigoDocumentoRegistro, str_pNroDocumentoInterno, str_pNroDocumentoExterno,
                                      str_pAsuntoSumilla, str_pCodigoBarras, dat_pFechaRegistroInicio, dat_pFechaRegistroFin, str_EstadoTransaccion);
                    // ExecuteOracleScalar returns an Oracle-typed value. Converting it through its
                    // string form with Convert.ToInt32 yields the count; a count beyond Int32
                    // range would throw OverflowException.
                    Cantidad = Convert.ToInt32(CMD.ExecuteOracleScalar().ToString());
                }
            }
            return Cantidad;
        }

        /// <summary>
        /// Returns one page of search rows: fixed columns, then one or two columns per configured
        /// form field, then FUENTE. num_desde and num_hasta are inclusive NumId bounds starting at
        /// 1. The filter arguments follow NumReg's skip rules, and the FROM, joins and WHERE repeat
        /// NumReg's text. A filter change must therefore be made here, in NumReg, in
        /// ListarBusqueda2 and in AgregarParametros.
        /// </summary>
        public DataTable ListarBusqueda(int num_pIdArea, int num_pIdUsuario, int num_pIdProcesoDestino, string str_pCodigoDocumentoRegistro, string str_pNroDocumentoInterno,
                                                       string str_pNroDocumentoExterno, int num_pIdPrioridad, int num_pIdEmpresaOrigen, string str_pAsuntoSumilla, string str_pCodigoBarras,
                                                       string dat_pFechaRegistroInicio, string dat_pFechaRegistroFin, string str_EstadoTransaccion, int num_desde, int num_hasta)
        {
            // CO holds the double-quote character used to wrap each dynamic column alias as a
            // quoted Oracle identifier.
            char CO = '"';

            DataTable DATA = new DataTable();

            // The field configuration is fetched on its own connection before the search
            // connection opens, because the select list depends on it.
            DataTable Dt = ListarCampos();


            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT * FROM (");
            // NumId numbers rows by transaction id, highest first, across the whole filtered
            // result. The outer SELECT then keeps a NumId range for paging. This numbering is
            // independent of the ORDER BY FECHACREACION further down.
            strSQL.Append(" SELECT  row_number() over (order by WFRS.IDTRANSACCION DESC) as NumId , SGUORIGEN.APELLIDOS || ',' || SGUORIGEN.NOMBRES AS USUARIOORIGEN,");
            strSQL.Append(" WFPOrigen.Descripcion  AS PROCESOORIGEN,");
            strSQL.Append(" WFAORIGEN.DESCRIPCION AS ACTIVIDADORIGEN,");
            strSQL.Append(" SGUDESTINO.APELLIDOS || ',' || SGUDESTINO.NOMBRES AS USUARIOACTUAL,");
            strSQL.Append(" SGUDESTINO.LOGIN AS LOGINDESTINO,");
            strSQL.Append(" WFPDESTINO.Descripcion  AS PROCESOACTUAL,");
            // FECHAFIN and ESTADOATENCION come from database functions. Each receives the creation
            // date, the destination time unit and amount, the process and the transaction id.
            strSQL.Append(" WFf_RetornaFechaFinal(WFRT.FECHACREACION,WFRS.IDMEDIDADESTINO,WFRS.TIEMPODESTINO,WFRS.IDPROCESO,WFRS.IDTRANSACCION)  AS FECHAFIN,");
            strSQL.Append("  WFf_RetornaEstadoAtencion(WFRT.FECHACREACION,WFRS.IDMEDIDADESTINO,WFRS.TIEMPODESTINO,WFRS.IDPROCESO,WFRS.IDTRANSACCION)  AS ESTADOATENCION,");
            
            strSQL.Append(" WFADESTINO.DESCRIPCION AS ACTIVIDADACTUAL,");
            strSQL.Append(" WFEADESTINO.DESCRIPCION AS ESTADOACTIVIDADACTUAL,");
            strSQL.Append(" WFRT.FECHACREACION AS FECHAINGRESO,");
            strSQL.Append(" WFRT.CODIGODOCUMENTOINTERNO,");
            strSQL.Append(" WFEA.DESCRIPCION AS ESTADOTRANSACCION,");
            strSQL.Append(" WFRS.TIEMPODESTINO, ");
            strSQL.Append(" WFEAM.DESCRIPCION AS MEDIDATIEMPO,");
            strSQL.Append(" WF.DESCRIPCION AS FORMULARIO,");
            strSQL.Append(" WFRS.IDSECUENCIA, ");
            strSQL.Append(" WFRS.IDITEM, ");
            strSQL.Append(" WFRS.IDORGANIZACION, ");
            // ADJUNTOS is computed per row by a database function from the transaction and
            // organization ids.
            strSQL.Append(" WFf_TraerRutaDocumento(WFRT.IDTRANSACCION,WFRT.IDORGANIZACION ) AS ADJUNTOS, ");
            strSQL.Append(" WFRS.IDTRANSACCION  ");
            // For each configured field, a select expression is appended with its IdCampo written
            // into the text. A null Dt or an empty table adds no extra columns, which leaves only
            // the fixed ones and FUENTE.
            if (Dt != null)
            {
                foreach (DataRow dr in Dt.Rows)
                {

                    // A field with FlagInicio 'S' adds two fixed-name columns instead of one named
                    // after Titulo. FECHAINICIO is its stored value passed through
                    // WFf_retornarfechawf, and FECHAFININICIO comes from WFf_retornarfechafin.
                    // This test is checked before Contenido.
                    if (dr["FlagInicio"].ToString() == "S")
                    {
                        strSQL.Append(",WFf_retornarfechawf(WFf_retornavalorcampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ")) AS FECHAINICIO ");
                        strSQL.Append(",WFf_retornarfechafin(WFRT.IDTRANSACCION,WFRT.IDORGANIZACION,WFPVDestino.IDFORMULARIO,WFPVDestino.IDPROCESO," + dr["IdCampo"].ToString() + ") AS FECHAFININICIO ");
                    }
                    else
                        if (dr["Contenido"].ToString() == "D")
                    {
                        strSQL.Append(",WFf_retornadescripcioncampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") AS " + CO + dr["Titulo"].ToString() + CO);
                    }
                    else
                            if (dr["Contenido"].ToString() == "V")
                    {
                        strSQL.Append(",WFf_retornavalorcampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") AS " + CO + dr["Titulo"].ToString() + CO);
                    }
                    else
                    {
                        // Any other Contenido, including empty or DBNull (whose ToString is empty
                        // text), yields the value and the description joined as 'value -
                        // description'.
                        strSQL.Append(",WFf_retornavalorcampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") || ' - ' || WFf_retornadescripcioncampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") AS " + CO + dr["Titulo"].ToString() + CO + " ");
                    }

                }
            }
            // FUENTE is written after the dynamic columns, so it is the last column of the inner
            // select.
            strSQL.Append("  ,WFRT.FLAGEXTERNO as FUENTE");
            // From here the joins, optional field filters, subquery and WHERE conditions match
            // NumReg's text. Keeping these parts identical across the three search methods is what
            // makes the count agree with the pages.
            strSQL.Append(" 	FROM WF_REGISTROSEGUIMIENTO WFRS ");
            strSQL.Append(" 	INNER JOIN SG_USUARIO SGUORIGEN");
            strSQL.Append(" 	ON    WFRS.IDUSUARIOORIGEN=SGUORIGEN.IDUSUARIO ");
            strSQL.Append(" 	INNER JOIN SG_USUARIO SGUDESTINO  ");
            strSQL.Append(" 	ON    WFRS.IDUSUARIODESTINO=SGUDESTINO.IDUSUARIO  ");
            strSQL.Append(" 	INNER JOIN WF_ACTIVIDAD WFAORIGEN ");
            strSQL.Append(" 	ON    WFRS.IDACTIVIDADORIGEN=WFAORIGEN.IDACTIVIDAD ");
            strSQL.Append(" 	AND WFRS.IDPROCESOORIGEN=WFAORIGEN.IDPROCESO");
            strSQL.Append(" 	AND WFRS.IDVERSIONORIGEN=WFAORIGEN.IDVERSION  ");
            strSQL.Append(" 	INNER JOIN WF_ACTIVIDAD WFADESTINO");
            strSQL.Append("  ON   WFRS.IDACTIVIDADDESTINO=WFADESTINO.IDACTIVIDAD	");
            strSQL.Append(" 	AND WFRS.IDPROCESODESTINO=WFADESTINO.IDPROCESO");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFADESTINO.IDVERSION");
            strSQL.Append(" 	inner join WF_Procesoversion WFPVOrigen");
            strSQL.Append(" 	on WFRS.IdProcesoOrigen = WFPVOrigen.IdProceso");
            strSQL.Append(" 	and WFRS.IdVersionOrigen = WFPVOrigen.IdVersion");
            strSQL.Append(" 	  and WFPVOrigen.EsActual ='S'");
            strSQL.Append(" 	  and WFPVOrigen.EnProduccion = 'S'");
            strSQL.Append("  inner join WF_Proceso WFPOrigen	");
            strSQL.Append(" 	on WFPVOrigen.IdProceso =  WFPOrigen.IdProceso");
            strSQL.Append(" 	inner join WF_Procesoversion WFPVDestino");
            strSQL.Append(" 	on WFRS.IdProcesoDestino = WFPVDestino.IdProceso");
            strSQL.Append(" 	and WFRS.IdVersionDestino = WFPVDestino.IdVersion");
            strSQL.Append(" 	and WFPVDestino.EsActual ='S'");
            strSQL.Append(" 	and WFPVDestino.EnProduccion = 'S'");
            strSQL.Append(" 	inner join WF_Proceso WFPDestino");
            strSQL.Append(" 	on WFPVDestino.IdProceso =  WFPDestino.IdProceso");
            strSQL.Append(" 	INNER JOIN WF_ESTADO WFEADESTINO");
            strSQL.Append("	ON WFEADESTINO.IDESTADO = WFADESTINO.IDESTADO");
            strSQL.Append(" 	INNER JOIN WF_REGISTROTRANSACCION WFRT");
            strSQL.Append("	ON WFRS.IDTRANSACCION = WFRT.IDTRANSACCION");
            strSQL.Append(" 	AND WFRS.IDORGANIZACION = WFRT.IDORGANIZACION");
            strSQL.Append(" 	INNER JOIN WF_ESTADOAPLICACION WFEA");
            strSQL.Append(" 	ON WFRT.ESTADOTRANSACCION = WFEA.VALOR");
            strSQL.Append(" 	AND WFEA.ESTADOAPLICACION = 'EstadoTransaccion'");
            strSQL.Append(" 	LEFT JOIN WF_ESTADOAPLICACION WFEAM");
            strSQL.Append(" 	ON WFRS.IDMEDIDADESTINO = WFEAM.VALOR");
            strSQL.Append(" 	AND WFEAM.ESTADOAPLICACION = 'MedidaTiempo'");
            strSQL.Append(" 	INNER JOIN WF_FORMULARIO WF");
            strSQL.Append(" 	ON WFPVDestino.IDFORMULARIO = WF.IDFORMULARIO");
            if (!num_pIdArea.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC0	 ");
                strSQL.Append(" on WF.IdFormulario = WFC0.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC0 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC0.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC0.IdOrganizacion  ");
                strSQL.Append(" and WFRFC0.IdFormulario =WFC0.IdFormulario	 ");
                strSQL.Append(" and  WFRFC0.IdCampo =WFC0.IdCampo	 ");
                strSQL.Append(" And WFRFC0.idCampo = 8 ");
                strSQL.Append(" and  WFRFC0.Valor =");
                strSQL.Append(num_pIdArea);
            }
            if (!str_pNroDocumentoInterno.Equals(string.Empty) && !str_pNroDocumentoInterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC1	 ");
                strSQL.Append(" on WF.IdFormulario = WFC1.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC1 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC1.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC1.IdOrganizacion  ");
                strSQL.Append(" and WFRFC1.IdFormulario =WFC1.IdFormulario	 ");
                strSQL.Append(" and  WFRFC1.IdCampo =WFC1.IdCampo	 ");
                strSQL.Append(" And WFRFC1.idCampo = 23");
                strSQL.Append(" and  WFRFC1.Valor =");
                strSQL.Append("to_number(:pNroDocumentoInterno)");
            }
            if (!str_pNroDocumentoExterno.Equals(string.Empty) && !str_pNroDocumentoExterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC2	 ");
                strSQL.Append(" on WF.IdFormulario = WFC2.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC2 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC2.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC2.IdOrganizacion  ");
                strSQL.Append(" and WFRFC2.IdFormulario =WFC2.IdFormulario	 ");
                strSQL.Append(" and  WFRFC2.IdCampo =WFC2.IdCampo	 ");
                strSQL.Append(" And WFRFC2.idCampo = 3");
                strSQL.Append(" and  WFRFC2.Valor like '%' || ");
                strSQL.Append(":pNroDocumentoExterno");
                strSQL.Append(" || '%'");
            }
            if (!num_pIdPrioridad.Equals(0))
            {

                strSQL.Append(" inner join WF_FormularioCampo WFC3	 ");
                strSQL.Append(" on WF.IdFormulario = WFC3.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC3 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC3.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC3.IdOrganizacion  ");
                strSQL.Append(" and WFRFC3.IdFormulario =WFC3.IdFormulario	 ");
                strSQL.Append(" and  WFRFC3.IdCampo =WFC3.IdCampo	 ");
                strSQL.Append(" And WFRFC3.idCampo = 9");
                strSQL.Append(" and  WFRFC3.Valor =");
                strSQL.Append(num_pIdPrioridad.ToString());
            }
            if (!num_pIdEmpresaOrigen.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC4	 ");
                strSQL.Append(" on WF.IdFormulario = WFC4.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC4 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC4.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC4.IdOrganizacion  ");
                strSQL.Append(" and WFRFC4.IdFormulario =WFC4.IdFormulario	 ");
                strSQL.Append(" and  WFRFC4.IdCampo =WFC4.IdCampo	 ");
                strSQL.Append(" And WFRFC4.idCampo = 5");
                strSQL.Append(" and  WFRFC4.Valor =");
                strSQL.Append(num_pIdEmpresaOrigen.ToString());
            }
            if (!str_pAsuntoSumilla.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC5	 ");
                strSQL.Append(" on WF.IdFormulario = WFC5.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC5 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC5.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC5.IdOrganizacion  ");
                strSQL.Append(" and WFRFC5.IdFormulario =WFC5.IdFormulario	 ");
                strSQL.Append(" and  WFRFC5.IdCampo =WFC5.IdCampo	 ");
                strSQL.Append(" And WFRFC5.idCampo = 22");
                strSQL.Append(" and  WFRFC5.Valor like '%' || ");
                strSQL.Append(":pAsuntoSumilla");
                strSQL.Append(" || '%'");
            }
            if (!str_pCodigoBarras.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC6	 ");
                strSQL.Append(" on WF.IdFormulario = WFC6.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC6 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC6.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC6.IdOrganizacion  ");
                strSQL.Append(" and WFRFC6.IdFormulario =WFC6.IdFormulario	 ");
                strSQL.Append(" and  WFRFC6.IdCampo =WFC6.IdCampo	 ");
                strSQL.Append(" And WFRFC6.idCampo = 13");
                strSQL.Append(" and  WFRFC6.Valor like '%' || ");
                strSQL.Append(":pCodigoBarras");
                strSQL.Append(" || '%'");
            }
            // The candidate-transaction subquery is the same as in NumReg, again with no
            // counterpart to the outer field-13 join.
            strSQL.Append(" WHERE WFRS.IDTRANSACCION IN(");
            strSQL.Append("SELECT DISTINCT WFRS.IDTRANSACCION");
            strSQL.Append(" FROM WF_REGISTROSEGUIMIENTO WFRS");
            strSQL.Append(" 	INNER JOIN  	 ");
            strSQL.Append(" 	WF_ACTIVIDAD WFA  ON  	 ");
            strSQL.Append(" 	WFRS.IDPROCESODESTINO=WFA.IDPROCESO    	 ");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFA.IDVERSION    	 ");
            strSQL.Append(" 	AND WFRS.IDACTIVIDADDESTINO=WFA.IDACTIVIDAD    	 ");
            strSQL.Append(" 	INNER JOIN    	 ");
            strSQL.Append(" 	WF_PROCESOVERSION WFPV  ON  	 ");
            strSQL.Append(" 	WFRS.IDPROCESODESTINO=WFPV.IDPROCESO    	 ");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFPV.IDVERSION    	 ");
            strSQL.Append(" 	INNER JOIN  	 ");
            strSQL.Append(" 	WF_REGISTROTRANSACCION WFRT    ON  	 ");
            strSQL.Append(" 	WFRS.IDTRANSACCION=WFRT.IDTRANSACCION   	 ");
            strSQL.Append(" 	AND WFRS.IDORGANIZACION=WFRT.IDORGANIZACION    	 ");
            strSQL.Append(" 	INNER JOIN	 ");
            strSQL.Append(" 	WF_ESTADO WFE ON	 ");
            strSQL.Append(" 	WFA.IDESTADO=WFE.IDESTADO	 ");
            strSQL.Append(" 	INNER JOIN WF_FORMULARIO WF ");
            strSQL.Append(" 	ON WFPV.IDFORMULARIO = WF.IDFORMULARIO ");
            if (!num_pIdArea.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC0	 ");
                strSQL.Append(" on WF.IdFormulario = WFC0.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC0 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC0.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC0.IdOrganizacion  ");
                strSQL.Append(" and WFRFC0.IdFormulario =WFC0.IdFormulario	 ");
                strSQL.Append(" and  WFRFC0.IdCampo =WFC0.IdCampo	 ");
                strSQL.Append(" And WFRFC0.idCampo = 8");
                strSQL.Append(" and  WFRFC0.Valor =");
                strSQL.Append(num_pIdArea.ToString());
            }
            if (!str_pNroDocumentoInterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC1	 ");
                strSQL.Append(" on WF.IdFormulario = WFC1.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC1 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC1.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC1.IdOrganizacion  ");
                strSQL.Append(" and WFRFC1.IdFormulario =WFC1.IdFormulario	 ");
                strSQL.Append(" and  WFRFC1.IdCampo =WFC1.IdCampo	 ");
                strSQL.Append(" And WFRFC1.idCampo = 23");
                strSQL.Append(" and  WFRFC1.Valor =");
                strSQL.Append("to_number(:pNroDocumentoInterno)");
            }
            if (!str_pNroDocumentoExterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC2	 ");
                strSQL.Append(" on WF.IdFormulario = WFC2.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC2 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC2.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC2.IdOrganizacion  ");
                strSQL.Append(" and WFRFC2.IdFormulario =WFC2.IdFormulario	 ");
                strSQL.Append(" and  WFRFC2.IdCampo =WFC2.IdCampo	 ");
                strSQL.Append(" And WFRFC2.idCampo = 3");
                strSQL.Append(" and  WFRFC2.Valor like '%' || ");
                strSQL.Append(":pNroDocumentoExterno");
                strSQL.Append(" || '%' ");
            }
            if (!num_pIdPrioridad.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC3	 ");
                strSQL.Append(" on WF.IdFormulario = WFC3.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC3 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC3.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC3.IdOrganizacion  ");
                strSQL.Append(" and WFRFC3.IdFormulario =WFC3.IdFormulario	 ");
                strSQL.Append(" and  WFRFC3.IdCampo =WFC3.IdCampo	 ");
                strSQL.Append(" And WFRFC3.idCampo = 9");
                strSQL.Append(" and  WFRFC3.Valor =");
                strSQL.Append(num_pIdPrioridad.ToString());
            }
            if (!num_pIdEmpresaOrigen.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC4	 ");
                strSQL.Append(" on WF.IdFormulario = WFC4.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC4 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC4.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC4.IdOrganizacion  ");
                strSQL.Append(" and WFRFC4.IdFormulario =WFC4.IdFormulario	 ");
                strSQL.Append(" and  WFRFC4.IdCampo =WFC4.IdCampo	 ");
                strSQL.Append(" And WFRFC4.idCampo = 5");
                strSQL.Append(" and  WFRFC4.Valor =");
                strSQL.Append(num_pIdEmpresaOrigen);
            }
            if (!str_pAsuntoSumilla.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC5	 ");
                strSQL.Append(" on WF.IdFormulario = WFC5.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC5 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC5.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC5.IdOrganizacion  ");
                strSQL.Append(" and WFRFC5.IdFormulario =WFC5.IdFormulario	 ");
                strSQL.Append(" and  WFRFC5.IdCampo =WFC5.IdCampo	 ");
                strSQL.Append(" And WFRFC5.idCampo = 22");
                strSQL.Append(" and  WFRFC5.Valor like '%' || ");
                strSQL.Append(":pAsuntoSumilla");
                strSQL.Append(" || '%'");
            }
            // The WHERE tail uses the same 1=1 arrangement and closing parenthesis as NumReg.
            strSQL.Append(" WHERE ");

            if (!num_pIdProcesoDestino.Equals(0))
            {
                strSQL.Append("	WFRS.IDPROCESODESTINO = ");
                strSQL.Append(num_pIdProcesoDestino + " AND  ");
            }
            strSQL.Append(" 1=1");
            if (!num_pIdUsuario.Equals(0))
            {
                strSQL.Append("  AND  WFRS.IDUSUARIODESTINO=" + num_pIdUsuario.ToString());
            }
            
            
            strSQL.Append(" AND WFPV.ESACTUAL='S' ");           
            strSQL.Append(" AND WFPV.ENPRODUCCION='S')  ");
            strSQL.Append(" AND WFRS.FLAGACTUAL='S' ");           
            if (!str_pCodigoDocumentoRegistro.Equals(string.Empty))
            {
                strSQL.Append(" AND WFRT.CodigoDocumentoInterno=to_number(:pCodigoDocumentoRegistro)");
            }

            strSQL.Append(" AND WFRT.FECHACREACION BETWEEN ");
            strSQL.Append("to_date(:pFechaRegistroInicio,'dd/mm/yyyy')");
            strSQL.Append(" AND ");
            strSQL.Append("to_date(:pFechaRegistroFin || ' 23:59:59','dd/mm/yyyy hh24:mi:ss')");

            if (!str_EstadoTransaccion.Equals("0"))
            {
                strSQL.Append(" and WFEADESTINO.idestado = ");
                strSQL.Append(":pEstadoTransaccion");
            }
            // This ORDER BY sorts the inner rows by creation date, newest first. NumId was already
            // assigned by transaction id, and the outer filter selects on NumId.
            strSQL.Append(" ORDER BY  WFRT.FECHACREACION  DESC ");
            strSQL.Append(") " );
            // num_desde and num_hasta are appended as integers. BETWEEN is inclusive, so desde 11
            // and hasta 20 return up to ten rows: those numbered 11 to 20 by descending
            // transaction id. desde greater than hasta returns an empty table.
            strSQL.Append(" where NUMID between "  + num_desde + " and " + num_hasta +"  " );

            using (OracleConnection CN = new OracleConnection(cad))
           {
                CN.Open();
                using (OracleCommand CMD = new OracleCommand(strSQL.ToString(), CN))
                {
                    // Binding is the same as in NumReg, so calls with the same filter arguments
                    // describe the same set of rows.
                    AgregarParametros(CMD, str_pCodigoDocumentoRegistro, str_pNroDocumentoInterno, str_pNroDocumentoExterno,
                                      str_pAsuntoSumilla, str_pCodigoBarras, dat_pFechaRegistroInicio, dat_pFechaRegistroFin, str_EstadoTransaccion);
                    // Fill on a connection that is already open leaves it open. The enclosing
                    // using closes it after the return.
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// The same search as ListarBusqueda but without paging: every matching row is returned. It
        /// takes the same filter arguments and skip rules and shares AgregarParametros, so a filter
        /// change made in the other search methods belongs here too.
        /// </summary>
        public DataTable ListarBusqueda2(int num_pIdArea, int num_pIdUsuario, int num_pIdProcesoDestino, string str_pCodigoDocumentoRegistro, string str_pNroDocumentoInterno,
                                                        string str_pNroDocumentoExterno, int num_pIdPrioridad, int num_pIdEmpresaOrigen, string str_pAsuntoSumilla, string str_pCodigoBarras,
                                                        string dat_pFechaRegistroInicio, string dat_pFechaRegistroFin, string str_EstadoTransaccion)
        {
            char CO = '"';

            DataTable DATA = new DataTable();
            DataTable Dt = ListarCampos();
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" SELECT * FROM (");
            // NumId here counts upward by transaction id, so row 1 has the lowest id, the reverse
            // of ListarBusqueda.
            strSQL.Append(" SELECT  row_number() over (order by WFRS.IDTRANSACCION) as NumId , SGUORIGEN.APELLIDOS || ',' || SGUORIGEN.NOMBRES AS USUARIOORIGEN,");
            strSQL.Append(" WFPOrigen.Descripcion  AS PROCESOORIGEN,");
            strSQL.Append(" WFAORIGEN.DESCRIPCION AS ACTIVIDADORIGEN,");
            strSQL.Append(" SGUDESTINO.APELLIDOS || ',' || SGUDESTINO.NOMBRES AS USUARIOACTUAL,");
            strSQL.Append(" SGUDESTINO.LOGIN AS LOGINDESTINO,");
            strSQL.Append(" WFPDESTINO.Descripcion  AS PROCESOACTUAL,");
            strSQL.Append(" WFf_RetornaFechaFinal(WFRT.FECHACREACION,WFRS.IDMEDIDADESTINO,WFRS.TIEMPODESTINO,WFRS.IDPROCESO,WFRS.IDTRANSACCION)  AS FECHAFIN,");            
            strSQL.Append("  WFf_RetornaEstadoAtencion(WFRT.FECHACREACION,WFRS.IDMEDIDADESTINO,WFRS.TIEMPODESTINO,WFRS.IDPROCESO,WFRS.IDTRANSACCION)  AS ESTADOATENCION,");
            strSQL.Append(" WFADESTINO.DESCRIPCION AS ACTIVIDADACTUAL,");
            strSQL.Append(" WFEADESTINO.DESCRIPCION AS ESTADOACTIVIDADACTUAL,");
            strSQL.Append(" WFRT.FECHACREACION AS FECHAINGRESO,");
            strSQL.Append(" WFRT.CODIGODOCUMENTOINTERNO,");
            strSQL.Append(" WFEA.DESCRIPCION AS ESTADOTRANSACCION,");
            strSQL.Append(" WFRS.TIEMPODESTINO, ");
            strSQL.Append(" WFEAM.DESCRIPCION AS MEDIDATIEMPO,");
            strSQL.Append(" WF.DESCRIPCION AS FORMULARIO,");
            strSQL.Append(" WFRS.IDSECUENCIA, ");
            strSQL.Append(" WFRS.IDITEM, ");
            strSQL.Append(" WFRS.IDORGANIZACION, ");
            strSQL.Append(" WFf_TraerRutaDocumento(WFRT.IDTRANSACCION,WFRT.IDORGANIZACION ) AS ADJUNTOS, ");
            strSQL.Append(" WFRS.IDTRANSACCION  ");
            // The dynamic columns are produced exactly as in ListarBusqueda, so both listings have
            // the same column set for a given configuration.
            if (Dt != null)
            {
                foreach (DataRow dr in Dt.Rows)
                {

                    if (dr["FlagInicio"].ToString() == "S")
                    {
                        strSQL.Append(",WFf_retornarfechawf(WFf_retornavalorcampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ")) AS FECHAINICIO ");
                        strSQL.Append(",WFf_retornarfechafin(WFRT.IDTRANSACCION,WFRT.IDORGANIZACION,WFPVDestino.IDFORMULARIO,WFPVDestino.IDPROCESO," + dr["IdCampo"].ToString() + ") AS FECHAFININICIO ");
                    }
                    else
                        if (dr["Contenido"].ToString() == "D")
                    {
                        strSQL.Append(",WFf_retornadescripcioncampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") AS " + CO + dr["Titulo"].ToString() + CO);
                    }
                    else
                            if (dr["Contenido"].ToString() == "V")
                    {
                        strSQL.Append(",WFf_retornavalorcampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") AS " + CO + dr["Titulo"].ToString() + CO);
                    }
                    else
                    {

                        strSQL.Append(",WFf_retornavalorcampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") || ' - ' || WFf_retornadescripcioncampoId(WFRS.IDTRANSACCION,WFRS.IDORGANIZACION,WFPVDestino.IDFORMULARIO," + dr["IdCampo"].ToString() + ") AS " + CO + dr["Titulo"].ToString() + CO + " ");

                    }

                }
            }
            strSQL.Append("  ,WFRT.FLAGEXTERNO as FUENTE");
            strSQL.Append(" 	FROM WF_REGISTROSEGUIMIENTO WFRS ");
            strSQL.Append(" 	INNER JOIN SG_USUARIO SGUORIGEN");
            strSQL.Append(" 	ON    WFRS.IDUSUARIOORIGEN=SGUORIGEN.IDUSUARIO ");
            strSQL.Append(" 	INNER JOIN SG_USUARIO SGUDESTINO  ");
            strSQL.Append(" 	ON    WFRS.IDUSUARIODESTINO=SGUDESTINO.IDUSUARIO  ");
            strSQL.Append(" 	INNER JOIN WF_ACTIVIDAD WFAORIGEN ");
            strSQL.Append(" 	ON    WFRS.IDACTIVIDADORIGEN=WFAORIGEN.IDACTIVIDAD ");
            strSQL.Append(" 	AND WFRS.IDPROCESOORIGEN=WFAORIGEN.IDPROCESO");
            strSQL.Append(" 	AND WFRS.IDVERSIONORIGEN=WFAORIGEN.IDVERSION  ");
            strSQL.Append(" 	INNER JOIN WF_ACTIVIDAD WFADESTINO");
            strSQL.Append("  ON   WFRS.IDACTIVIDADDESTINO=WFADESTINO.IDACTIVIDAD	");
            strSQL.Append(" 	AND WFRS.IDPROCESODESTINO=WFADESTINO.IDPROCESO");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFADESTINO.IDVERSION");
            strSQL.Append(" 	inner join WF_Procesoversion WFPVOrigen");
            strSQL.Append(" 	on WFRS.IdProcesoOrigen = WFPVOrigen.IdProceso");
            strSQL.Append(" 	and WFRS.IdVersionOrigen = WFPVOrigen.IdVersion");
            strSQL.Append(" 	  and WFPVOrigen.EsActual ='S'");
            strSQL.Append(" 	  and WFPVOrigen.EnProduccion = 'S'");
            strSQL.Append("  inner join WF_Proceso WFPOrigen	");
            strSQL.Append(" 	on WFPVOrigen.IdProceso =  WFPOrigen.IdProceso");
            strSQL.Append(" 	inner join WF_Procesoversion WFPVDestino");
            strSQL.Append(" 	on WFRS.IdProcesoDestino = WFPVDestino.IdProceso");
            strSQL.Append(" 	and WFRS.IdVersionDestino = WFPVDestino.IdVersion");
            strSQL.Append(" 	and WFPVDestino.EsActual ='S'");
            strSQL.Append(" 	and WFPVDestino.EnProduccion = 'S'");
            strSQL.Append(" 	inner join WF_Proceso WFPDestino");
            strSQL.Append(" 	on WFPVDestino.IdProceso =  WFPDestino.IdProceso");
            strSQL.Append(" 	INNER JOIN WF_ESTADO WFEADESTINO");
            strSQL.Append("	ON WFEADESTINO.IDESTADO = WFADESTINO.IDESTADO");
            strSQL.Append(" 	INNER JOIN WF_REGISTROTRANSACCION WFRT");
            strSQL.Append("	ON WFRS.IDTRANSACCION = WFRT.IDTRANSACCION");
            strSQL.Append(" 	AND WFRS.IDORGANIZACION = WFRT.IDORGANIZACION");
            strSQL.Append(" 	INNER JOIN WF_ESTADOAPLICACION WFEA");
            strSQL.Append(" 	ON WFRT.ESTADOTRANSACCION = WFEA.VALOR");
            strSQL.Append(" 	AND WFEA.ESTADOAPLICACION = 'EstadoTransaccion'");
            strSQL.Append(" 	LEFT JOIN WF_ESTADOAPLICACION WFEAM");
            strSQL.Append(" 	ON WFRS.IDMEDIDADESTINO = WFEAM.VALOR");
            strSQL.Append(" 	AND WFEAM.ESTADOAPLICACION = 'MedidaTiempo'");
            strSQL.Append(" 	INNER JOIN WF_FORMULARIO WF");
            strSQL.Append(" 	ON WFPVDestino.IDFORMULARIO = WF.IDFORMULARIO");
            // The outer filter joins repeat NumReg's, including the field-13 join that has no copy
            // in the subquery.
            if (!num_pIdArea.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC0	 ");
                strSQL.Append(" on WF.IdFormulario = WFC0.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC0 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC0.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC0.IdOrganizacion  ");
                strSQL.Append(" and WFRFC0.IdFormulario =WFC0.IdFormulario	 ");
                strSQL.Append(" and  WFRFC0.IdCampo =WFC0.IdCampo	 ");
                strSQL.Append(" And WFRFC0.idCampo = 8 ");
                strSQL.Append(" and  WFRFC0.Valor =");
                strSQL.Append(num_pIdArea);
            }
            if (!str_pNroDocumentoInterno.Equals(string.Empty) && !str_pNroDocumentoInterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC1	 ");
                strSQL.Append(" on WF.IdFormulario = WFC1.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC1 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC1.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC1.IdOrganizacion  ");
                strSQL.Append(" and WFRFC1.IdFormulario =WFC1.IdFormulario	 ");
                strSQL.Append(" and  WFRFC1.IdCampo =WFC1.IdCampo	 ");
                strSQL.Append(" And WFRFC1.idCampo = 23");
                strSQL.Append(" and  WFRFC1.Valor =");
                strSQL.Append("to_number(:pNroDocumentoInterno)");
            }
            if (!str_pNroDocumentoExterno.Equals(string.Empty) && !str_pNroDocumentoExterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC2	 ");
                strSQL.Append(" on WF.IdFormulario = WFC2.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC2 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC2.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC2.IdOrganizacion  ");
                strSQL.Append(" and WFRFC2.IdFormulario =WFC2.IdFormulario	 ");
                strSQL.Append(" and  WFRFC2.IdCampo =WFC2.IdCampo	 ");
                strSQL.Append(" And WFRFC2.idCampo = 3");
                strSQL.Append(" and  WFRFC2.Valor like '%' || ");
                strSQL.Append(":pNroDocumentoExterno");
                strSQL.Append(" || '%'");
            }
            if (!num_pIdPrioridad.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC3	 ");
                strSQL.Append(" on WF.IdFormulario = WFC3.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC3 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC3.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC3.IdOrganizacion  ");
                strSQL.Append(" and WFRFC3.IdFormulario =WFC3.IdFormulario	 ");
                strSQL.Append(" and  WFRFC3.IdCampo =WFC3.IdCampo	 ");
                strSQL.Append(" And WFRFC3.idCampo = 9");
                strSQL.Append(" and  WFRFC3.Valor =");
                strSQL.Append(num_pIdPrioridad.ToString());
            }
            if (!num_pIdEmpresaOrigen.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC4	 ");
                strSQL.Append(" on WF.IdFormulario = WFC4.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC4 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC4.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC4.IdOrganizacion  ");
                strSQL.Append(" and WFRFC4.IdFormulario =WFC4.IdFormulario	 ");
                strSQL.Append(" and  WFRFC4.IdCampo =WFC4.IdCampo	 ");
                strSQL.Append(" And WFRFC4.idCampo = 5");
                strSQL.Append(" and  WFRFC4.Valor =");
                strSQL.Append(num_pIdEmpresaOrigen.ToString());
            }
            if (!str_pAsuntoSumilla.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC5	 ");
                strSQL.Append(" on WF.IdFormulario = WFC5.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC5 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC5.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC5.IdOrganizacion  ");
                strSQL.Append(" and WFRFC5.IdFormulario =WFC5.IdFormulario	 ");
                strSQL.Append(" and  WFRFC5.IdCampo =WFC5.IdCampo	 ");
                strSQL.Append(" And WFRFC5.idCampo = 22");
                strSQL.Append(" and  WFRFC5.Valor like '%' || ");
                strSQL.Append(":pAsuntoSumilla");
                strSQL.Append(" || '%'");
            }
            if (!str_pCodigoBarras.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC6	 ");
                strSQL.Append(" on WF.IdFormulario = WFC6.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC6 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC6.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC6.IdOrganizacion  ");
                strSQL.Append(" and WFRFC6.IdFormulario =WFC6.IdFormulario	 ");
                strSQL.Append(" and  WFRFC6.IdCampo =WFC6.IdCampo	 ");
                strSQL.Append(" And WFRFC6.idCampo = 13");
                strSQL.Append(" and  WFRFC6.Valor like '%' || ");
                strSQL.Append(":pCodigoBarras");
                strSQL.Append(" || '%'");
            }
            strSQL.Append(" WHERE WFRS.IDTRANSACCION IN(");
            strSQL.Append("SELECT DISTINCT WFRS.IDTRANSACCION");
            strSQL.Append(" FROM WF_REGISTROSEGUIMIENTO WFRS");
            strSQL.Append(" 	INNER JOIN  	 ");
            strSQL.Append(" 	WF_ACTIVIDAD WFA  ON  	 ");
            strSQL.Append(" 	WFRS.IDPROCESODESTINO=WFA.IDPROCESO    	 ");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFA.IDVERSION    	 ");
            strSQL.Append(" 	AND WFRS.IDACTIVIDADDESTINO=WFA.IDACTIVIDAD    	 ");
            strSQL.Append(" 	INNER JOIN    	 ");
            strSQL.Append(" 	WF_PROCESOVERSION WFPV  ON  	 ");
            strSQL.Append(" 	WFRS.IDPROCESODESTINO=WFPV.IDPROCESO    	 ");
            strSQL.Append(" 	AND WFRS.IDVERSIONDESTINO=WFPV.IDVERSION    	 ");
            strSQL.Append(" 	INNER JOIN  	 ");
            strSQL.Append(" 	WF_REGISTROTRANSACCION WFRT    ON  	 ");
            strSQL.Append(" 	WFRS.IDTRANSACCION=WFRT.IDTRANSACCION   	 ");
            strSQL.Append(" 	AND WFRS.IDORGANIZACION=WFRT.IDORGANIZACION    	 ");
            strSQL.Append(" 	INNER JOIN	 ");
            strSQL.Append(" 	WF_ESTADO WFE ON	 ");
            strSQL.Append(" 	WFA.IDESTADO=WFE.IDESTADO	 ");
            strSQL.Append(" 	INNER JOIN WF_FORMULARIO WF ");
            strSQL.Append(" 	ON WFPV.IDFORMULARIO = WF.IDFORMULARIO ");
            if (!num_pIdArea.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC0	 ");
                strSQL.Append(" on WF.IdFormulario = WFC0.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC0 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC0.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC0.IdOrganizacion  ");
                strSQL.Append(" and WFRFC0.IdFormulario =WFC0.IdFormulario	 ");
                strSQL.Append(" and  WFRFC0.IdCampo =WFC0.IdCampo	 ");
                strSQL.Append(" And WFRFC0.idCampo = 8");
                strSQL.Append(" and  WFRFC0.Valor =");
                strSQL.Append(num_pIdArea.ToString());
            }
            if (!str_pNroDocumentoInterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC1	 ");
                strSQL.Append(" on WF.IdFormulario = WFC1.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC1 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC1.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC1.IdOrganizacion  ");
                strSQL.Append(" and WFRFC1.IdFormulario =WFC1.IdFormulario	 ");
                strSQL.Append(" and  WFRFC1.IdCampo =WFC1.IdCampo	 ");
                strSQL.Append(" And WFRFC1.idCampo = 23");
                strSQL.Append(" and  WFRFC1.Valor =");
                strSQL.Append("to_number(:pNroDocumentoInterno)");
            }
            if (!str_pNroDocumentoExterno.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC2	 ");
                strSQL.Append(" on WF.IdFormulario = WFC2.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC2 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC2.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC2.IdOrganizacion  ");
                strSQL.Append(" and WFRFC2.IdFormulario =WFC2.IdFormulario	 ");
                strSQL.Append(" and  WFRFC2.IdCampo =WFC2.IdCampo	 ");
                strSQL.Append(" And WFRFC2.idCampo = 3");
                strSQL.Append(" and  WFRFC2.Valor like '%' || ");
                strSQL.Append(":pNroDocumentoExterno");
                strSQL.Append(" || '%' ");
            }
            if (!num_pIdPrioridad.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC3	 ");
                strSQL.Append(" on WF.IdFormulario = WFC3.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC3 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC3.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC3.IdOrganizacion  ");
                strSQL.Append(" and WFRFC3.IdFormulario =WFC3.IdFormulario	 ");
                strSQL.Append(" and  WFRFC3.IdCampo =WFC3.IdCampo	 ");
                strSQL.Append(" And WFRFC3.idCampo = 9");
                strSQL.Append(" and  WFRFC3.Valor =");
                strSQL.Append(num_pIdPrioridad.ToString());
            }
            if (!num_pIdEmpresaOrigen.Equals(0))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC4	 ");
                strSQL.Append(" on WF.IdFormulario = WFC4.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC4 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC4.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC4.IdOrganizacion  ");
                strSQL.Append(" and WFRFC4.IdFormulario =WFC4.IdFormulario	 ");
                strSQL.Append(" and  WFRFC4.IdCampo =WFC4.IdCampo	 ");
                strSQL.Append(" And WFRFC4.idCampo = 5");
                strSQL.Append(" and  WFRFC4.Valor =");
                strSQL.Append(num_pIdEmpresaOrigen);
            }
            if (!str_pAsuntoSumilla.Equals(string.Empty))
            {
                strSQL.Append(" inner join WF_FormularioCampo WFC5	 ");
                strSQL.Append(" on WF.IdFormulario = WFC5.IdFormulario ");
                strSQL.Append(" inner join WF_RegistroFormulariocampo WFRFC5 ");
                strSQL.Append(" on WFRS.IDTRANSACCION=WFRFC5.IdTransaccion ");
                strSQL.Append(" AND WFRS.IDORGANIZACION=WFRFC5.IdOrganizacion  ");
                strSQL.Append(" and WFRFC5.IdFormulario =WFC5.IdFormulario	 ");
                strSQL.Append(" and  WFRFC5.IdCampo =WFC5.IdCampo	 ");
                strSQL.Append(" And WFRFC5.idCampo = 22");
                strSQL.Append(" and  WFRFC5.Valor like '%' || ");
                strSQL.Append(":pAsuntoSumilla");
                strSQL.Append(" || '%'");
            }
            // The process and user conditions again live only inside the subquery, with 1=1
            // keeping the clause valid when neither is given.
            strSQL.Append(" WHERE ");

            if (!num_pIdProcesoDestino.Equals(0))
            {
                strSQL.Append("	WFRS.IDPROCESODESTINO = ");
                strSQL.Append(num_pIdProcesoDestino + " AND  ");
            }
            strSQL.Append(" 1=1");
            if (!num_pIdUsuario.Equals(0))
            {
                strSQL.Append("  AND  WFRS.IDUSUARIODESTINO=" + num_pIdUsuario.ToString());
            }
            
            strSQL.Append(" AND WFPV.ESACTUAL='S' ");          
            strSQL.Append(" AND WFPV.ENPRODUCCION='S')  ");
            strSQL.Append(" AND WFRS.FLAGACTUAL='S' ");

            if (!str_pCodigoDocumentoRegistro.Equals(string.Empty))
            {
                strSQL.Append(" AND WFRT.CodigoDocumentoInterno=to_number(:pCodigoDocumentoRegistro)");
            }

            strSQL.Append(" AND WFRT.FECHACREACION BETWEEN ");
            strSQL.Append("to_date(:pFechaRegistroInicio,'dd/mm/yyyy')");
            strSQL.Append(" AND ");
            strSQL.Append("to_date(:pFechaRegistroFin || ' 23:59:59','dd/mm/yyyy hh24:mi:ss')");
            if (!str_EstadoTransaccion.Equals("0"))
            {
                strSQL.Append(" and WFEADESTINO.idestado = ");
                strSQL.Append(":pEstadoTransaccion");
            }
            // This ')' closes only the SELECT * FROM ( wrapper. There is no ORDER BY and no NumId
            // filter, so all rows come back in an order the SQL does not fix.
            strSQL.Append(") ");

            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                using (OracleCommand CMD = new OracleCommand(strSQL.ToString(), CN))
                {
                    AgregarParametros(CMD, str_pCodigoDocumentoRegistro, str_pNroDocumentoInterno, str_pNroDocumentoExterno,
                                      str_pAsuntoSumilla, str_pCodigoBarras, dat_pFechaRegistroInicio, dat_pFechaRegistroFin, str_EstadoTransaccion);
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Binds the search parameters by name onto CMD. Each test mirrors the one that writes the
        /// matching placeholder into the search text: empty strings are skipped, and
        /// str_EstadoTransaccion is skipped only for "0". A placeholder left without its parameter
        /// makes execution fail, so edit both sides together. All values are bound as strings;
        /// to_number and to_date in the SQL do the conversion.
        /// </summary>
        private static void AgregarParametros(OracleCommand CMD, string str_pCodigoDocumentoRegistro, string str_pNroDocumentoInterno,
                                              string str_pNroDocumentoExterno, string str_pAsuntoSumilla, string str_pCodigoBarras,
                                              string dat_pFechaRegistroInicio, string dat_pFechaRegistroFin, string str_EstadoTransaccion)
        {
            if (!str_pCodigoDocumentoRegistro.Equals(string.Empty))
            {
                CMD.Parameters.AddWithValue("pCodigoDocumentoRegistro", str_pCodigoDocumentoRegistro);
            }
            if (!str_pNroDocumentoInterno.Equals(string.Empty))
            {
                CMD.Parameters.AddWithValue("pNroDocumentoInterno", str_pNroDocumentoInterno);
            }
            if (!str_pNroDocumentoExterno.Equals(string.Empty))
            {
                CMD.Parameters.AddWithValue("pNroDocumentoExterno", str_pNroDocumentoExterno);
            }
            if (!str_pAsuntoSumilla.Equals(string.Empty))
            {
                CMD.Parameters.AddWithValue("pAsuntoSumilla", str_pAsuntoSumilla);
            }
            if (!str_pCodigoBarras.Equals(string.Empty))
            {
                CMD.Parameters.AddWithValue("pCodigoBarras", str_pCodigoBarras);
            }
            // The two date strings are bound on every call because the date range is always part
            // of the search text.
            CMD.Parameters.AddWithValue("pFechaRegistroInicio", dat_pFechaRegistroInicio);
            CMD.Parameters.AddWithValue("pFechaRegistroFin", dat_pFechaRegistroFin);
            if (!str_EstadoTransaccion.Equals("0"))
            {
                CMD.Parameters.AddWithValue("pEstadoTransaccion", str_EstadoTransaccion);
            }
        }

        /// <summary>
        /// Lists companies of one type, optionally filtered by state and by one chosen column.
        /// idTipo is appended as digits, estado "T" means any state, and an empty descripcion means
        /// no column filter. The 1=1 lets every later condition begin with AND.
        /// </summary>
        public DataTable ListarEmpresas(int idTipo, string campo, string estado, string descripcion)
        {
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();

                string strSql = " SELECT       IDEMPRESA,      IDTIPO,      DESCRIPCION,      ESTADO,      CODIGO       From WF_Empresa    ";
                strSql += " where 1=1 ";
                strSql += " AND IDTIPO = " + idTipo;
                if (estado != "T")
                {
                    strSql += " And Estado= :pEstado ";
                }
                if (descripcion != string.Empty)
                {
                    // campo is upper-cased and stripped of double quotes, then wrapped in double
                    // quotes, so it stays one quoted identifier. For example, 'descripcion'
                    // becomes "DESCRIPCION", and it must name a column of WF_Empresa.
                    string columna = "\"" + campo.ToUpperInvariant().Replace("\"", string.Empty) + "\"";
                    // campo equal to CODIGO gets an exact match. Any other column gets a contains
                    // match, with '%' added around the bound text in SQL, so 'ABC' matches values
                    // containing ABC.
                    if (campo == "CODIGO")
                    {
                        strSql += " And " + columna + "= :pDescripcion";
                    }
                    else
                    {
                        strSql += " And " + columna + " like '%' || :pDescripcion || '%'";
                    }
                }

                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    // The parameters repeat the two tests used to build the text, so pEstado and
                    // pDescripcion are bound exactly when their placeholders exist.
                    if (estado != "T")
                    {
                        CMD.Parameters.AddWithValue("pEstado", estado);
                    }
                    if (descripcion != string.Empty)
                    {
                        CMD.Parameters.AddWithValue("pDescripcion", descripcion);
                    }
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Returns active company types (estado 'A') as IdTipo and descripcion, ordered by IdTipo
        /// ascending.
        /// </summary>
        public DataTable ListarTipoEmpresa()
        {
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                string strSql = "select IdTipo, descripcion from wf_tipoempresa where estado='A' order by idtipo asc  ";

                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Returns distinct users, each as an id and a 'surname names' text, tied to a process in
        /// two ways: through an application that owns the process, and through an activity
        /// assignment in a current version of that process. idProceso 0 lists users for every
        /// process.
        /// </summary>
        public DataTable ListarUsuariosxProceso(int idProceso)
        {
            string strSql = "  SELECT DISTINCT  WFUA.IDUSUARIO, SGU.APELLIDOS || ' ' || SGU.NOMBRES AS DESCRIPCION ";
            strSql += " FROM WF_USUARIOAPLICACION WFUA INNER JOIN  WF_APLICACION WFA        ";
            strSql += " ON WFUA.IDAPLICACION=WFA.IDAPLICACION      INNER JOIN  WF_PROCESO WFP      ON          ";
            strSql += " WFP.IDAPLICACION=WFA.IDAPLICACION    INNER JOIN           ";
            strSql += " WF_PROCESOVERSION WFPV  ON  WFPV.IDPROCESO=WFP.IDPROCESO      INNER JOIN    ";
            strSql += " SG_USUARIO SGU ON   WFUA.IDUSUARIO=SGU.IDUSUARIO    ";
            // This join requires a WF_ACTIVIDADUSUARIO row for the same process, version and user.
            // A user linked only at application level is therefore left out.
            strSql += " INNER JOIN WF_ACTIVIDADUSUARIO WFAU ON   WFAU.IDPROCESO =  WFPV.IDPROCESO AND  WFAU.IDVERSION = WFPV.IDVERSION AND WFAU.IDUSUARIO =WFUA.IDUSUARIO   ";
            strSql += " WHERE WFPV.ESACTUAL='S'   ";
            if (idProceso != 0)
            {
                // idProceso is an int, so it is appended directly as digits.
                strSql += "   AND WFP.IDPROCESO=" + idProceso.ToString();
            }
            // 'Order By 2' sorts by the second select column, the built description, so reordering
            // the select list changes the sort.
            strSql += " Order By 2 ";

            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Returns active priorities (Estado 'A') as IdPrioridad and Descripcion. The query has no
        /// ORDER BY, so their order is not fixed.
        /// </summary>
        public DataTable ListarPrioridad()
        {
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                string strSql = "SELECT IdPrioridad,Descripcion From WF_Prioridad Where Estado ='A'  ";

                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Returns every state, with no Estado filter, sorted by Descripcion. These are the
        /// WF_Estado ids that the search's state filter compares against.
        /// </summary>
        public DataTable ListarEstadoDocumento()
        {
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                string strSql = "SELECT  IdEstado,    Descripcion  From WF_Estado Order by Descripcion ";

                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Lists processes that have at least one area link, one version and one activity-user
        /// assignment for that version. The inner joins drop any process missing one of these.
        /// </summary>
        public DataTable ListarProcesos()
        {
            string StrSQL = "SELECT WFP.IDPROCESO   AS IDPROCESO, ";
            StrSQL = StrSQL + " WFP.DESCRIPCION FROM WF_AREAPROCESO WFAP  ";
            StrSQL = StrSQL + "  INNER JOIN WF_PROCESO WFP on WFAP.IDPROCESO=WFP.IDPROCESO  ";
            StrSQL = StrSQL + " INNER JOIN  WF_PROCESOVERSION WFPV ON WFPV.IDPROCESO=WFP.IDPROCESO ";
            StrSQL = StrSQL + " INNER JOIN WF_ACTIVIDADUSUARIO WFAU  ";
            StrSQL = StrSQL + " ON WFPV.IDPROCESO=WFAU.IDPROCESO AND WFPV.IDVERSION=WFAU.IDVERSION  ";
            // Grouping by id, flag and description collapses the many rows produced by the joins
            // into one per process. FLAGINICIO is grouped but not selected.
            StrSQL = StrSQL + " GROUP BY WFP.IDPROCESO,WFP.FLAGINICIO,WFP.DESCRIPCION  ";
            StrSQL = StrSQL + "  ORDER BY WFP.DESCRIPCION  "; 
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                using (OracleCommand CMD = new OracleCommand(StrSQL, CN))
                {
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }


        /// <summary>
        /// Returns active areas (Estado 'A') sorted by the second column, Descripcion.
        /// </summary>
        public DataTable ListarAreas()
        {
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                string strSql = "SELECT Idarea, Descripcion   from wf_area Where Estado = 'A' Order By 2";

                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }


        /// <summary>
        /// Returns the documents linked to the transaction with the given internal code. A
        /// transaction with no linked documents, or a document whose store id has no
        /// sg_almacendocumento row, yields no row, because all joins are inner.
        /// </summary>
        public DataTable ListarDescargas(string codigo)
        {
            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                // Ruta is the store's RutaAlmacen with the document url appended; url is also
                // returned on its own.
                string strSql = " select wfrda.IdTransaccion,wfrda.descripcionlogica, SGA.RutaAlmacen || wfrda.url as Ruta, wfrda.url, ";
                strSql += " wfrda.fechacreacion, wfrda.codigobarra from wf_registrotransaccion wfrt  ";
                strSql += " inner join wf_registrodocumentoasociado wfrda on wfrt.idtransaccion =wfrda.idtransaccion ";
                strSql += " inner join sg_almacendocumento  SGA on SGA.idalmacendocumento =wfrda.idalmacendocumento ";
                strSql += " where wfrt.codigodocumentointerno = :pCodigo";

                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    // The code is left-padded with zeros to nine characters before binding, so
                    // '123' is sent as '000000123'. A code of nine or more characters is sent
                    // unchanged, and a null codigo throws NullReferenceException.
                    CMD.Parameters.AddWithValue("pCodigo", codigo.PadLeft(9, '0'));
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }

        /// <summary>
        /// Returns each transaction's id and internal code with the Descripcion of its registered
        /// value for field 22, one row per matching field-value row. An empty codigo lists every
        /// transaction that has a field 22 value.
        /// </summary>
        public DataTable ListarDocumentos(string codigo)
        {

            using (OracleConnection CN = new OracleConnection(cad))
            {
                CN.Open();
                string strSql = " select WFRT.IdTransaccion,WFRT.CodigoDocumentoInterno,WFRFC.Descripcion From WF_RegistroTransaccion WFRT ";
                strSql += " Inner Join WF_RegistroFormularioCampo WFRFC on WFRT.IDtransaccion =WFRFC.IdTransaccion  ";
                if (codigo != "")
                {
                    // Both sides go through to_number, so the match is numeric: '42', '042' and
                    // '000000042' find the same transaction. Non-numeric codigo makes Oracle raise
                    // an error when the command runs.
                    strSql += " Where (to_number(WFRT.CodigoDocumentoInterno) = to_number(:pCodigo) ) And WFRFC.IdCampo = 22 ";
                }
                else
                {
                    strSql += " Where WFRFC.IdCampo = 22 ";
                }

                
                using (OracleCommand CMD = new OracleCommand(strSql, CN))
                {
                    // The parameter is added only in the branch whose text contains :pCodigo,
                    // matching the test used to build the text.
                    if (codigo != "")
                    {
                        CMD.Parameters.AddWithValue("pCodigo", codigo);
                    }
                    OracleDataAdapter ADAPT = new OracleDataAdapter(CMD);
                    DataTable DATA = new DataTable();
                    ADAPT.Fill(DATA);
                    return DATA;
                }
            }
        }
    }
}
