/*
 * Checks the paperwork search and lookup lists of TramiteBL against a fixed set of workflow rows.
 * WorkflowData is created once for the test class through IClassFixture and rewrites every table
 * it seeds in the SQLite file named by the CALTAVAN_ORA connection string before any test runs.
 * Tests then call TramiteBL and compare transaction ids and column values with what those rows
 * imply. The default search window covers 2024 only, so transaction 104, registered in 2023, only
 * shows up when a test widens it.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using Caltavan.SGCPD.BL;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Caltavan.Tests
{
    /// <summary>
    /// The workflow system's own rows, written into the SQLite file that stands in for its database.
    /// </summary>
    public class WorkflowData
    {
        public WorkflowData()
        {
            // Each entry is a table name followed by its VALUES clause, so one string is enough
            // both to clear the table and to refill it.
            string[] filas =
            {
                "SG_USUARIO VALUES (1,'Perez','Ana','aperez'), (2,'Rios','Luis','lrios'), (3,'Soto','Eva','esoto')",
                "WF_APLICACION VALUES (1)",
                "WF_USUARIOAPLICACION VALUES (2,1), (3,1)",
                "WF_PROCESO VALUES (1,'Mesa de Partes',1,'S'), (2,'Asesoria Legal',1,'N')",
                "WF_PROCESOVERSION VALUES (1,1,10,'S','S'), (2,1,10,'S','S'), (2,0,10,'N','S')",
                "WF_AREAPROCESO VALUES (1), (2)",
                "WF_ESTADO VALUES (1,'Registrado'), (2,'En revision')",
                "WF_ACTIVIDAD VALUES (1,1,1,'Registrar',1), (2,2,1,'Revisar',2)",
                "WF_ACTIVIDADUSUARIO VALUES (1,1,3), (2,1,2)",
                "WF_ESTADOAPLICACION VALUES ('EstadoTransaccion',1,'Activo'), ('MedidaTiempo',1,'Horas'), ('MedidaTiempo',2,'Dias')",
                "WF_FORMULARIO VALUES (10,'Registro de documentos')",
                "WF_FORMULARIOCAMPO VALUES (10,3), (10,5), (10,8), (10,9), (10,13), (10,22), (10,23)",
                "WF_BANDEJAENTRADACAMPO VALUES (1,1,10,22,'ASUNTO','N','V'), (1,1,10,5,'EMPRESA','N','D'), (1,1,10,9,'PRIORIDAD','N','X'), (1,1,10,30,'FECHADOC','S','V')",
                "WF_REGISTROTRANSACCION VALUES (101,1,1,'2024-01-10 09:00:00','000000123','N'), (102,1,1,'2024-02-10 09:00:00','000000124','S'), " +
                "(103,1,1,'2024-03-10 09:00:00','000000125','N'), (104,1,1,'2023-06-01 09:00:00','000000126','N')",
                "WF_REGISTROSEGUIMIENTO VALUES (101,1,1,1,2,1,1,1,1,2,1,2,2,2,3,'S'), (102,1,1,1,1,1,1,1,1,1,1,1,3,1,5,'S'), " +
                "(103,1,1,1,2,1,1,1,1,2,1,2,2,2,3,'S'), (104,1,1,1,2,1,1,1,1,2,1,2,2,2,3,'S')",
                "WF_REGISTROFORMULARIOCAMPO VALUES " + Campos(101, "4", "5001", "EXT-A1", "1", "Normal", "11", "Acme", "Solicitud de copia", "BC0001") + ", " +
                Campos(102, "4", "5002", "EXT-B2", "2", "Urgente", "12", "Beta", "Reclamo de pago", "BC0002") + ", " +
                Campos(103, "6", "5003", "EXT-A3", "1", "Normal", "11", "Acme", "Solicitud de licencia", "BC0003") + ", " +
                Campos(104, "6", "5004", "EXT-A4", "1", "Normal", "11", "Acme", "Solicitud antigua", "BC0004") + ", (101,1,10,30,'15/01/2024','15/01/2024')",
                "SG_ALMACENDOCUMENTO VALUES (1,'/srv/wf/')",
                "WF_REGISTRODOCUMENTOASOCIADO VALUES (101,'Oficio','a/oficio.pdf','2024-01-10 09:05:00','BC0001',1), " +
                "(101,'Anexo','a/anexo.pdf','2024-01-10 09:06:00','BC0001',1)",
                "WF_EMPRESA VALUES (11,1,'Acme SAC','A','E11'), (12,1,'Beta SRL','I','E12'), (13,2,'Gamma SA','A','E13')",
                "WF_TIPOEMPRESA VALUES (1,'Proveedor','A'), (2,'Cliente','A'), (3,'Antiguo','I')",
                "WF_PRIORIDAD VALUES (1,'Normal','A'), (2,'Urgente','A'), (3,'Baja','I')",
                "WF_AREA VALUES (4,'Logistica','A'), (6,'Legal','A'), (7,'Cerrada','I')"
            };
            using (SqliteConnection connection = new SqliteConnection(ConfigurationManager.ConnectionStrings["CALTAVAN_ORA"].ConnectionString))
            {
                connection.Open();
                foreach (string fila in filas)
                {
                    // The table name is the text up to the first space, e.g. "WF_APLICACION VALUES
                    // (1)" gives WF_APLICACION.
                    string tabla = fila.Substring(0, fila.IndexOf(' '));
                    // Deleting before inserting lets the seed run again on the same file without
                    // duplicate rows.
                    using (SqliteCommand command = new SqliteCommand("DELETE FROM " + tabla + "; INSERT INTO " + fila, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the seven field rows of one transaction for form 10, pairing field ids with the
        /// arguments: 8 area, 23 internal number, 3 external number, 9 priority, 5 company, 22
        /// subject, 13 barcode.
        /// </summary>
        private static string Campos(int transaccion, string area, string interno, string externo, string prioridad, string prioridadTexto,
            string empresa, string empresaTexto, string asunto, string barras)
        {
            // Each row carries a stored value and a display text, e.g. campo(9, "2", "Urgente")
            // for transaction 102 gives "(102,1,10,9,'2','Urgente')"; only priority and company
            // have a text that differs from the value.
            Func<int, string, string, string> campo = (id, valor, texto) => "(" + transaccion + ",1,10," + id + ",'" + valor + "','" + texto + "')";
            return string.Join(", ", campo(8, area, area), campo(23, interno, interno), campo(3, externo, externo), campo(9, prioridad, prioridadTexto),
                campo(5, empresa, empresaTexto), campo(22, asunto, asunto), campo(13, barras, barras));
        }
    }

    public class WorkflowTests : IClassFixture<WorkflowData>
    {
        /// <summary>
        /// Dates are written day/month/year; this pair spans all of 2024.
        /// </summary>
        private const string Desde = "01/01/2024";
        private const string Hasta = "31/12/2024";
        private readonly TramiteBL objTramiteBL = new TramiteBL();

        /// <summary>
        /// The transactions ListarBusqueda finds for the filters, after checking that NumReg counts them.
        /// </summary>
        private int[] Buscar(int area = 0, int usuario = 0, int proceso = 0, string codigo = "", string interno = "", string externo = "",
            int prioridad = 0, int empresa = 0, string asunto = "", string barras = "", string desde = Desde, string estado = "0", string hasta = Hasta)
        {
            // The last two arguments 1 and 100 are the first and last row to return, wide enough
            // to hold every seeded match.
            DataTable tabla = objTramiteBL.ListarBusqueda(area, usuario, proceso, codigo, interno, externo, prioridad, empresa, asunto, barras, desde, hasta, estado, 1, 100);
            // Asserting that the count equals the rows returned keeps the two queries' filters in
            // step.
            Assert.Equal(tabla.Rows.Count, objTramiteBL.NumReg(area, usuario, proceso, codigo, interno, externo, prioridad, empresa, asunto, barras, desde, hasta, estado));
            // Sorting makes the comparison independent of the search's own row order.
            return SgcpdTests.Ids(tabla, "IDTRANSACCION").OrderBy(id => id).ToArray();
        }

        [Fact]
        public void NumRegAndListarBusqueda_EachFilterNarrows()
        {
            Assert.Equal(new[] { 101, 102, 103 }, Buscar());
            // Moving the start back to 2023 brings in 104.
            Assert.Equal(new[] { 101, 102, 103, 104 }, Buscar(desde: "01/01/2023"));
            // A one-day window still finds 102, registered at 09:00 that day, so the end date
            // takes in the whole day.
            Assert.Equal(new[] { 102 }, Buscar(desde: "10/02/2024", hasta: "10/02/2024"));
            Assert.Equal(new[] { 101, 102 }, Buscar(area: 4));
            Assert.Equal(new[] { 102 }, Buscar(interno: "5002"));
            // "EXT-A" is a partial match against EXT-A1 and EXT-A3; EXT-A4 also matches but
            // belongs to 104, which is outside the window.
            Assert.Equal(new[] { 101, 103 }, Buscar(externo: "EXT-A"));
            Assert.Equal(new[] { 102 }, Buscar(prioridad: 2));
            Assert.Equal(new[] { 101, 103 }, Buscar(empresa: 11));
            Assert.Equal(new[] { 101, 103 }, Buscar(asunto: "Solicitud"));
            Assert.Equal(new[] { 103 }, Buscar(barras: "BC0003"));
            Assert.Equal(new[] { 101, 103 }, Buscar(estado: "2"));
            // Only 102's follow-up row differs from the others, which is why this user and the
            // state filter above split the set as 102 against 101 and 103.
            Assert.Equal(new[] { 102 }, Buscar(usuario: 3));
            Assert.Equal(new[] { 101, 103 }, Buscar(proceso: 2));
            // The code filter matches part of the stored '000000124'.
            Assert.Equal(new[] { 102 }, Buscar(codigo: "124"));
            Assert.Equal(new[] { 103 }, Buscar(area: 6, asunto: "licencia"));
        }

        [Fact]
        public void ListarBusqueda_PagesAndRowContent()
        {
            // Rows 1 to 2 come back newest first by registration date, hence 103 before 102.
            DataTable pagina = objTramiteBL.ListarBusqueda(0, 0, 0, "", "", "", 0, 0, "", "", Desde, Hasta, "0", 1, 2);
            Assert.Equal(new[] { 103, 102 }, SgcpdTests.Ids(pagina, "IDTRANSACCION"));
            // Rows 3 to 3 hold just the oldest 2024 transaction.
            DataRow fila = objTramiteBL.ListarBusqueda(0, 0, 0, "", "", "", 0, 0, "", "", Desde, Hasta, "0", 3, 3).Rows.Cast<DataRow>().Single();

            Assert.Equal(101, Convert.ToInt32(fila["IDTRANSACCION"]));
            Assert.Equal("Rios,Luis", fila["USUARIOACTUAL"]);
            // Three days after the 2024-01-10 09:00 registration; the date has passed, so the
            // state is VENCIDO.
            Assert.Equal("2024-01-13 09:00:00", fila["FECHAFIN"]);
            Assert.Equal("VENCIDO", fila["ESTADOATENCION"]);
            // Each attachment path is prefixed with store 1's root and joined with "; ".
            Assert.Equal("/srv/wf/a/oficio.pdf; /srv/wf/a/anexo.pdf", fila["ADJUNTOS"]);
            Assert.Equal("Solicitud de copia", fila["ASUNTO"]);
            Assert.Equal("Acme", fila["EMPRESA"]);
            Assert.Equal("1 - Normal", fila["PRIORIDAD"]);
            // FECHAINICIO comes from field 30 (FECHADOC, '15/01/2024'), and FECHAFININICIO adds
            // the same three days to it.
            Assert.Equal("2024-01-15 00:00:00", fila["FECHAINICIO"]);
            Assert.Equal("2024-01-18 00:00:00", fila["FECHAFININICIO"]);
        }

        [Fact]
        public void ListarBusqueda2_ReturnsTheSameRowsUnpaged()
        {
            DataTable tabla = objTramiteBL.ListarBusqueda2(0, 0, 0, "", "", "", 0, 0, "", "", Desde, Hasta, "0");
            Assert.Equal(new[] { 101, 102, 103 }, SgcpdTests.Ids(tabla, "IDTRANSACCION").OrderBy(id => id));
            DataRow fila = tabla.Select("IDTRANSACCION = 101").Single();
            Assert.Equal("2024-01-15 00:00:00", fila["FECHAINICIO"]);
            Assert.Equal("2024-01-18 00:00:00", fila["FECHAFININICIO"]);
            // Area 4 keeps 101 and 102, and user 2 then drops 102.
            Assert.Equal(new[] { 101 }, SgcpdTests.Ids(objTramiteBL.ListarBusqueda2(4, 2, 0, "", "", "", 0, 0, "", "", Desde, Hasta, "0"), "IDTRANSACCION"));
        }

        [Fact]
        public void Lists_ReturnTheirActiveRows()
        {
            Func<DataTable, int[]> ids = tabla => tabla.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
            // Type 1 with "A" gives only active companies of that type: 12 is inactive and 13 is
            // type 2.
            Assert.Equal(new[] { 11 }, ids(objTramiteBL.ListarEmpresas(1, "DESCRIPCION", "A", "")));
            // With "T" the inactive Beta is found by its description.
            Assert.Equal(new[] { 12 }, ids(objTramiteBL.ListarEmpresas(1, "DESCRIPCION", "T", "Beta")));
            Assert.Equal(new[] { 11 }, ids(objTramiteBL.ListarEmpresas(1, "CODIGO", "T", "E11")));
            Assert.Equal(new[] { 1, 2 }, ids(objTramiteBL.ListarTipoEmpresa()));
            Assert.Equal(new[] { 1, 2 }, ids(objTramiteBL.ListarPrioridad()));
            // Lists come back sorted by description, so 'En revision' precedes 'Registrado' and
            // the inactive rows (priority 3, type 3, area 7) are left out.
            Assert.Equal(new[] { 2, 1 }, ids(objTramiteBL.ListarEstadoDocumento()));
            Assert.Equal(new[] { 2, 1 }, ids(objTramiteBL.ListarProcesos()));
            Assert.Equal(new[] { 6, 4 }, ids(objTramiteBL.ListarAreas()));
            Assert.Equal("Rios Luis", objTramiteBL.ListarUsuariosxProceso(2).Rows.Cast<DataRow>().Single()["DESCRIPCION"]);
            // Process 0 returns both users linked to application 1.
            Assert.Equal(2, objTramiteBL.ListarUsuariosxProceso(0).Rows.Count);
        }

        [Fact]
        public void DescargasAndDocumentos_ByPaperworkCode()
        {
            DataTable descargas = objTramiteBL.ListarDescargas("123");
            // The code "123" reaches both documents of 101, whose number is '000000123'.
            Assert.Equal(new[] { "/srv/wf/a/anexo.pdf", "/srv/wf/a/oficio.pdf" }, descargas.Rows.Cast<DataRow>().Select(r => (string)r["Ruta"]).OrderBy(r => r));
            // 102 has no associated documents.
            Assert.Empty(objTramiteBL.ListarDescargas("124").Rows.Cast<DataRow>());

            Assert.Equal("Reclamo de pago", objTramiteBL.ListarDocumentos("0124").Rows.Cast<DataRow>().Single()["Descripcion"]);
            // An empty code matches all four transactions, 2023 included, since this call takes no
            // dates.
            Assert.Equal(4, objTramiteBL.ListarDocumentos("").Rows.Count);
        }
    }
}
