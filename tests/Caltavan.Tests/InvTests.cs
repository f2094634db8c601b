/*
 * Integration tests for the inventory data-access classes, which write real rows and read them
 * back through list, lookup and report calls. Helpers build a box (cabecera) and its contents
 * (detalle) with fixed defaults. Most tests create their own fondo, archive, parameter value or
 * box number, so their filters see only rows they inserted. Expected id arrays compare in order,
 * so each query is expected to return rows in the order the test inserted them. Updates and
 * single-row deletes are expected to return 1, and inserts return the new key.
 */
using System;
using System.Data;
using System.Linq;
using Caltavan.Inv.BE;
using Caltavan.Inv.DAO;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.BL;
using Xunit;

namespace Caltavan.Tests
{
    public class InvTests
    {
        /// <summary>
        /// Inserts an active box with a fixed location and creation date and returns the assigned
        /// key, which later calls pass as IdUnidad. A fondo of 0 and a blank barcode are defaults
        /// for tests that do not filter on them.
        /// </summary>
        private static int NuevaCaja(string numeroUC, int idFondoDoc = 0, string codigoBarra = "", string precinto = "P-0")
        {
            return new InventarioCabeceraDAO().InsertarInventarioCabecera(new InventarioCabecera
            {
                NumeroUC = numeroUC, IdFondoDoc = idFondoDoc, CodigoBarra = codigoBarra, PrecintoActual = precinto, Ubicacion = "Nave 1",
                Estado = true, FechaCrea = new DateTime(2024, 1, 1)
            });
        }

        /// <summary>
        /// Inserts one content row under the given box and returns its IdContenido. The description
        /// is derived from the piece, so "Acta 1" becomes "Legajo Acta 1". NroRegistro and IdSerie
        /// default to 0, so registry and series filters leave such rows out.
        /// </summary>
        private static int NuevoContenido(int idUnidad, string piezaDoc, int nroRegistro = 0, int idSerie = 0)
        {
            return new InventarioDetalleDAO().InsertarInventarioDetalle(new InventarioDetalle { IdUnidad = idUnidad, PiezaDoc = piezaDoc, NroRegistro = nroRegistro, IdSerie = idSerie, Descripcion = "Legajo " + piezaDoc, Estado = 1 });
        }

        [Fact]
        public void FondoDocumental_CrudAndLookupByItsOwnProcedure()
        {
            FondoDocumentalDAO objFondoDAO = new FondoDocumentalDAO();
            int id = objFondoDAO.InsertarFondoDocumental(new FondoDocumental { Descripcion = "Fondo Municipal" });
            Assert.Contains(objFondoDAO.ListarFondoDocumental(), f => f.IdFondoDoc == id);
            Assert.Equal(1, objFondoDAO.ActualizarFondoDocumental(new FondoDocumental { IdFondoDoc = id, Descripcion = "Fondo Regional" }));
            Assert.Equal("Fondo Regional", objFondoDAO.TraerFondoDocumental(id).Descripcion);
            Assert.Equal(1, objFondoDAO.EliminarFondoDocumental(id));
            // A lookup for a deleted key is expected to return an object whose IdFondoDoc is 0
            // rather than null; reading the property of a null result would throw here instead.
            Assert.Equal(0, objFondoDAO.TraerFondoDocumental(id).IdFondoDoc);
        }

        [Fact]
        public void SubSeccion_Crud()
        {
            SubSeccionDAO objSubSeccionDAO = new SubSeccionDAO();
            int id = objSubSeccionDAO.InsertarSubSeccion(new SubSeccion { Descripcion = "Contratos", IdSeccion = 4 });
            // The list is checked for the stored section as well as the key, so the insert must
            // persist IdSeccion and not only the description.
            Assert.Contains(objSubSeccionDAO.ListarSubSeccion(), s => s.IdSubSeccion == id && s.IdSeccion == 4);
            Assert.Equal(1, objSubSeccionDAO.ActualizarSubSeccion(new SubSeccion { IdSubSeccion = id, Descripcion = "Convenios", IdSeccion = 4 }));
            Assert.Contains(objSubSeccionDAO.ListarSubSeccion(), s => s.IdSubSeccion == id && s.Descripcion == "Convenios");
            Assert.Equal(1, objSubSeccionDAO.EliminarSubSeccion(id));
            Assert.DoesNotContain(objSubSeccionDAO.ListarSubSeccion(), s => s.IdSubSeccion == id);
        }

        [Fact]
        public void InventarioCabecera_CrudWithNames()
        {
            InventarioCabeceraDAO objCabeceraDAO = new InventarioCabeceraDAO();
            int idFondo = new FondoDocumentalDAO().InsertarFondoDocumental(new FondoDocumental { Descripcion = "Fondo Notarial" });
            int idSubSeccion = new SubSeccionDAO().InsertarSubSeccion(new SubSeccion { Descripcion = "Escrituras" });
            int idArchivo = new MaeArchivoBL().InsertarMaeArchivo(new MaeArchivo { Descripcion = "Deposito Norte" });
            int id = objCabeceraDAO.InsertarInventarioCabecera(new InventarioCabecera { IdArchivo = idArchivo, NumeroUC = "UC-100", IdFondoDoc = idFondo, IdSubSeccion = idSubSeccion, PrecintoActual = "P-1", Estado = true, FechaCrea = new DateTime(2024, 2, 2) });

            // The listing resolves the archive, fondo and subsection keys to their descriptions,
            // which is why three related rows are inserted first. Single also fails if the listing
            // repeats the box.
            InventarioCabecera objCaja = objCabeceraDAO.ListarInventarioCabecera().Single(c => c.IdUnidad == id);
            Assert.Equal("Deposito Norte", objCaja.Archivo);
            Assert.Equal("Fondo Notarial", objCaja.FondoDoc);
            Assert.Equal("Escrituras", objCaja.SubSeccion);
            Assert.True(objCaja.Estado);

            objCaja.PrecintoActual = "P-2";
            objCaja.FechaModifica = new DateTime(2024, 3, 3);
            Assert.Equal(1, objCabeceraDAO.ActualizarInventarioCabecera(objCaja));
            Assert.Equal("P-2", objCabeceraDAO.ListarInventarioCabecera().Single(c => c.IdUnidad == id).PrecintoActual);
            Assert.Equal(1, objCabeceraDAO.EliminarInventarioCabecera(id));
            Assert.DoesNotContain(objCabeceraDAO.ListarInventarioCabecera(), c => c.IdUnidad == id);
        }

        [Fact]
        public void InventarioCabecera_FiltersSkipEmptyAndZero()
        {
            InventarioCabeceraDAO objCabeceraDAO = new InventarioCabeceraDAO();
            int idFondo = new FondoDocumentalDAO().InsertarFondoDocumental(new FondoDocumental { Descripcion = "Fondo Filtros" });
            // Both boxes share one new fondo but differ in barcode, and their contents differ in
            // piece text, registry number and series, so each filter below can single out one box.
            int cajaA = NuevaCaja("UC-F1", idFondo, "770001");
            int cajaB = NuevaCaja("UC-F2", idFondo, "770002");
            NuevoContenido(cajaA, "Expediente 12", 3001, 81);
            NuevoContenido(cajaB, "Planilla 7", 3002);

            // With blank text and zeros in the other arguments only the fondo applies, and both
            // boxes come back. The fourth argument is matched against the series of a box's
            // contents, so 81 selects the first box through its "Expediente 12" row.
            Assert.Equal(new[] { cajaA, cajaB }, objCabeceraDAO.ListarInventarioCabeceraFilter("", idFondo, 0, 0, 0).Select(c => c.IdUnidad));
            Assert.Equal(new[] { cajaB }, objCabeceraDAO.ListarInventarioCabeceraFilter("UC-F2", idFondo, 0, 0, 0).Select(c => c.IdUnidad));
            Assert.Equal(new[] { cajaA }, objCabeceraDAO.ListarInventarioCabeceraFilter("", idFondo, 0, 81, 0).Select(c => c.IdUnidad));

            // The movement variant takes the barcode as its second argument, piece text as its
            // seventh and registry number as its eighth. "770002" and 3002 pick the second box,
            // while "Expediente" matches only the first box's piece.
            Assert.Equal(new[] { cajaB }, objCabeceraDAO.ListarInventarioCabeceraFilterMov("", "770002", idFondo, 0, 0, 0, "", 0).Select(c => c.IdUnidad));
            Assert.Equal(new[] { cajaA }, objCabeceraDAO.ListarInventarioCabeceraFilterMov("", "", idFondo, 0, 0, 0, "Expediente", 0).Select(c => c.IdUnidad));
            Assert.Equal(new[] { cajaB }, objCabeceraDAO.ListarInventarioCabeceraFilterMov("", "", idFondo, 0, 0, 0, "", 3002).Select(c => c.IdUnidad));
        }

        [Fact]
        public void InventarioCabecera_Reports()
        {
            InventarioCabeceraDAO objCabeceraDAO = new InventarioCabeceraDAO();
            int idFondo = new FondoDocumentalDAO().InsertarFondoDocumental(new FondoDocumental { Descripcion = "Fondo Reportes" });
            int caja = NuevaCaja("UC-R1", idFondo, "880001");
            int otraCaja = NuevaCaja("UC-R2", idFondo, "880002");
            int primero = NuevoContenido(caja, "Acta 1", 0, 91);
            int segundo = NuevoContenido(caja, "Acta 2");

            // The report is a DataTable, so the row is found with a DataTable.Select expression on
            // IdUnidad. NumeroContenidos counts the box's content rows, 2 here.
            DataRow fila = objCabeceraDAO.ConsultaInventario("", idFondo, 0, 0, 0).Select("IdUnidad = " + caja).Single();
            Assert.Equal(2, Convert.ToInt32(fila["NumeroContenidos"]));
            Assert.Equal(new[] { primero, segundo }, SgcpdTests.Ids(objCabeceraDAO.ConsultaInventarioContenido("UC-R1", idFondo, 0, 0, 0), "IdContenido"));
            // A series of 91 keeps only the first content row; the second was inserted with the
            // helper's default series of 0.
            Assert.Equal(new[] { primero }, SgcpdTests.Ids(objCabeceraDAO.ConsultaInventarioContenido("", idFondo, 0, 91, 0), "IdContenido"));
            Assert.Equal(new[] { primero, segundo }, SgcpdTests.Ids(objCabeceraDAO.ConsultaUC(caja), "IdContenido"));
            // The barcode report for one box returns the barcode given at creation. The list form
            // returns both boxes of the fondo in creation order.
            Assert.Equal("880001", objCabeceraDAO.ConsultaUCCodigoBarras(caja).Rows[0]["CodigoBarra"]);
            Assert.Equal(new[] { caja, otraCaja }, SgcpdTests.Ids(objCabeceraDAO.ConsultaUCCodigoBarrasList("", idFondo, 0, 0, 0), "IdUnidad"));
        }

        [Fact]
        public void InventarioDetalle_CrudWithDisplayTexts()
        {
            InventarioDetalleDAO objDetalleDAO = new InventarioDetalleDAO();
            // An eight-character random value keeps the parameter unique across runs, so the
            // detail's StrValor can resolve only to this test's description.
            string valor = Guid.NewGuid().ToString("N").Substring(0, 8);
            new ParametrosBL().InsertarParametros(new Parametros { Grupo = "VALOR", Valor = valor, Descripcion = "Permanente", Habilitado = true });
            int caja = NuevaCaja("UC-D1");
            int id = objDetalleDAO.InsertarInventarioDetalle(new InventarioDetalle { IdUnidad = caja, Descripcion = "Libro de actas", Valor = valor, FechaExtrema_Inicio = 1998, FechaExtrema_Fin = 2004, NroFolios = 200, Estado = 1, PiezaDoc = "Libro" });

            InventarioDetalle objDetalle = objDetalleDAO.ListarInventarioDetalle().Single(d => d.IdContenido == id);
            Assert.Equal("Permanente", objDetalle.StrValor);
            Assert.Equal(1998, objDetalle.FechaExtrema_Inicio);
            Assert.Equal(2004, objDetalle.FechaExtrema_Fin);

            objDetalle.NroFolios = 210;
            Assert.Equal(1, objDetalleDAO.ActualizarInventarioDetalle(objDetalle));
            Assert.Equal(210, objDetalleDAO.ListarInventarioDetalle().Single(d => d.IdContenido == id).NroFolios);
            Assert.Equal(1, objDetalleDAO.EliminarInventarioDetalle(id));
            Assert.DoesNotContain(objDetalleDAO.ListarInventarioDetalle(), d => d.IdContenido == id);
        }

        [Fact]
        public void InventarioCarga_ImportGroupsRowsIntoBoxesAndKeepsSeal()
        {
            InventarioCargaDAO objCargaDAO = new InventarioCargaDAO();
            int idArchivo = new MaeArchivoBL().InsertarMaeArchivo(new MaeArchivo { Descripcion = "Archivo de Carga" });
            // The staging table is emptied first and its count ignored, so rows left by an earlier
            // run cannot inflate the import total asserted below.
            objCargaDAO.EliminarInventarioCarga();
            // Builds one staging row for a box number and a piece. Location and seal are derived
            // from the box number, so "IMP-1" gives "Estante IMP-1" and "PR-IMP-1", which the
            // asserts use to tell the boxes apart.
            Func<string, string, InventarioCarga> fila = (numeroUC, pieza) => new InventarioCarga
            {
                IdArchivo = idArchivo, NumeroUC = numeroUC, Ubicacion = "Estante " + numeroUC, PrecintoActual = "PR-" + numeroUC,
                PiezaDoc = pieza, Descripcion = pieza, NroRegistro = 1, Estado = 1, FechaCarga = new DateTime(2024, 9, 9)
            };
            Assert.True(objCargaDAO.InsertarInventarioCarga(fila("IMP-1", "Oficio 1")) > 0);
            objCargaDAO.InsertarInventarioCarga(fila("IMP-1", "Oficio 2"));
            objCargaDAO.InsertarInventarioCarga(fila("IMP-2", "Oficio 3"));

            // Three staged rows are imported and the count returned is 3, one per row. The rows
            // collapse into two boxes keyed by NumeroUC: "IMP-1" with two contents and "IMP-2"
            // with one, each keeping the seal and location of its staging rows.
            Assert.Equal(3, objCargaDAO.ImportarInventarioCarga());
            InventarioCabecera[] cajas = new InventarioCabeceraDAO().ListarInventarioCabecera().Where(c => c.IdArchivo == idArchivo).ToArray();
            Assert.Equal(new[] { "IMP-1", "IMP-2" }, cajas.Select(c => c.NumeroUC));
            Assert.Equal("PR-IMP-1", cajas[0].PrecintoActual);
            Assert.Equal("Estante IMP-1", cajas[0].Ubicacion);
            Assert.Equal(2, new InventarioDetalleDAO().ListarInventarioDetalle().Count(d => d.IdUnidad == cajas[0].IdUnidad));

            // Clearing the staging table reports the three rows removed, and a second import then
            // finds nothing and returns 0.
            Assert.Equal(3, objCargaDAO.EliminarInventarioCarga());
            Assert.Equal(0, objCargaDAO.ImportarInventarioCarga());
        }

        [Fact]
        public void Movimientos_CrudLinesAndReportsWithOpenDates()
        {
            MovimientoCabeceraDAO objMovimientoDAO = new MovimientoCabeceraDAO();
            MovimientoDetalleDAO objLineaDAO = new MovimientoDetalleDAO();
            // A random box number keeps the movement queries, which are keyed by that number, from
            // seeing other tests' movements.
            string numeroUC = "UC-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            int caja = NuevaCaja(numeroUC);
            int contenido = NuevoContenido(caja, "Carpeta 5");
            // Two headers record successive seal changes, P-0 to P-1 in March and P-1 to P-2 in
            // August. Each gets one line: type 1 under March and type 2 under August.
            int marzo = objMovimientoDAO.InsertarMovimientoCabecera(new MovimientoCabecera { IdUnidad = caja, NumeroUC = numeroUC, FechaRegistro = new DateTime(2024, 3, 1), PrecintoAnterior = "P-0", PrecintoActual = "P-1", Estado = 1 });
            int agosto = objMovimientoDAO.InsertarMovimientoCabecera(new MovimientoCabecera { IdUnidad = caja, NumeroUC = numeroUC, FechaRegistro = new DateTime(2024, 8, 1), PrecintoAnterior = "P-1", PrecintoActual = "P-2", Estado = 1 });
            int salida = objLineaDAO.InsertarMovimientoDetalle(new MovimientoDetalle { IdMov = marzo, IdContenido = contenido, TipoMovimiento = 1, FechaRegistro = new DateTime(2024, 3, 1) });
            int retorno = objLineaDAO.InsertarMovimientoDetalle(new MovimientoDetalle { IdMov = agosto, IdContenido = contenido, TipoMovimiento = 2, FechaRegistro = new DateTime(2024, 8, 1) });

            // DateTime.MinValue in either date argument leaves that bound open. No bounds return
            // both headers, a June start keeps only August, and a June end keeps only March.
            Assert.Equal(new[] { marzo, agosto }, SgcpdTests.Ids(objMovimientoDAO.MovimientoPrecintos(numeroUC, DateTime.MinValue, DateTime.MinValue), "IdMov"));
            Assert.Equal(new[] { agosto }, SgcpdTests.Ids(objMovimientoDAO.MovimientoPrecintos(numeroUC, new DateTime(2024, 6, 1), DateTime.MinValue), "IdMov"));
            Assert.Equal(new[] { marzo }, SgcpdTests.Ids(objMovimientoDAO.MovimientoPrecintos(numeroUC, DateTime.MinValue, new DateTime(2024, 6, 1)), "IdMov"));
            DataRow linea = objMovimientoDAO.Movimiento(marzo).Rows.Cast<DataRow>().Single();
            Assert.Equal("Carpeta 5", linea["PiezaDoc"]);
            // A movement type of 0 returns every line of the box, while 2 keeps only the return
            // line.
            Assert.Equal(new[] { salida, retorno }, SgcpdTests.Ids(objMovimientoDAO.MovimientoUC(numeroUC, 0, DateTime.MinValue, DateTime.MinValue), "IdMovDetalle"));
            Assert.Equal(new[] { retorno }, SgcpdTests.Ids(objMovimientoDAO.MovimientoUC(numeroUC, 2, DateTime.MinValue, DateTime.MinValue), "IdMovDetalle"));

            MovimientoCabecera objMovimiento = objMovimientoDAO.ListarMovimientoCabecera().Single(m => m.IdMov == agosto);
            objMovimiento.PrecintoActual = "P-3";
            objMovimiento.FechaModifica = new DateTime(2024, 8, 2);
            Assert.Equal(1, objMovimientoDAO.ActualizarMovimientoCabecera(objMovimiento));
            Assert.Equal("P-3", objMovimientoDAO.ListarMovimientoCabecera().Single(m => m.IdMov == agosto).PrecintoActual);

            MovimientoDetalle objLinea = objLineaDAO.ListarMovimientoDetalle().Single(l => l.IdMovDetalle == retorno);
            objLinea.TipoMovimiento = 3;
            Assert.Equal(1, objLineaDAO.ActualizarMovimientoDetalle(objLinea));
            Assert.Equal(3, objLineaDAO.ListarMovimientoDetalle().Single(l => l.IdMovDetalle == retorno).TipoMovimiento);
            // The August line is deleted before its header, so the header has no lines left when
            // it is removed.
            Assert.Equal(1, objLineaDAO.EliminarMovimientoDetalle(retorno));
            Assert.Equal(1, objMovimientoDAO.EliminarMovimientoCabecera(agosto));
            Assert.DoesNotContain(objMovimientoDAO.ListarMovimientoCabecera(), m => m.IdMov == agosto);
        }
    }
}
