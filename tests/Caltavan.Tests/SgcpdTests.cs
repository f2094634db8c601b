/*
 * Integration tests for the archive-management business classes: companies, gerencias, archives,
 * parameters, attachments, archived documents, loans, assignments and requests. Helpers create a
 * user, an archive owned by a user and a gerencia, and a document with a derived code and year.
 * Ids turns any reported DataTable into ordered keys and is shared with the other test classes.
 * Tests that query reports insert their own gerencia, users and archives, so the filters see only
 * their rows, and compare ids in insertion order. States are written as numbers and read back as
 * names, such as document state 1 as "Archivado".
 */
using System;
using System.Data;
using System.Linq;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;
using Caltavan.SGCPD.BE;
using Caltavan.SGCPD.BL;
using Xunit;

namespace Caltavan.Tests
{
    public class SgcpdTests
    {
        /// <summary>
        /// Creates an active user whose login and display name are the same text. An area of 0
        /// leaves the user outside any area, which the area filters below depend on.
        /// </summary>
        private static int NuevoUsuario(string nombre, int idArea)
        {
            return new UsuariosBL().InsertarUsuarios(new Usuarios { Usuario = nombre, Nombre = nombre, IdArea = idArea, Activo = true });
        }

        private static int NuevoArchivo(string descripcion, int idUsuario, int idGerencia)
        {
            // Returns the new archive key. Later reports follow the owning user to reach that
            // user's area and to decide who attends requests for the archive.
            return new MaeArchivoBL().InsertarMaeArchivo(new MaeArchivo { Descripcion = descripcion, IdUsuario = idUsuario, IdGerencia = idGerencia });
        }

        /// <summary>
        /// Inserts a document in state 1. The year text comes from the date and the code is "COD-"
        /// plus the number, so number "C-01" yields "COD-C-01", which the filter tests search for.
        /// </summary>
        private static int NuevoDocumento(int idArchivo, int idGerencia, string descripcion, string numero, DateTime fecha, int idTramite = 0)
        {
            return new DocumentosArchivoBL().InsertarDocumentosArchivo(new DocumentosArchivo
            {
                IdArchivo = idArchivo, IdGerencia = idGerencia, Descripcion = descripcion, Numero = numero, Fecha = fecha,
                Estado = 1, Anho = fecha.Year.ToString(), CodigoDocumento = "COD-" + numero, IdTramite = idTramite
            });
        }

        internal static int[] Ids(DataTable tabla, string columna)
        {
            // Reads one column from each row in table order and converts it with Convert.ToInt32,
            // so any integer column type works; a DBNull value would throw InvalidCastException.
            return tabla.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[columna])).ToArray();
        }

        [Fact]
        public void Empresa_Crud()
        {
            EmpresaBL objEmpresaBL = new EmpresaBL();
            int id = objEmpresaBL.InsertarEmpresa(new Empresa { Razon = "Transportes Andinos SAC", Alias = "TASAC", Estado = true });
            // The bool Estado is checked both ways: true after the insert and false after the
            // update.
            Assert.Contains(objEmpresaBL.ListarEmpresa(), e => e.IdEmpresa == id && e.Estado && e.Alias == "TASAC");
            Assert.Equal(1, objEmpresaBL.ActualizarEmpresa(new Empresa { IdEmpresa = id, Razon = "Transportes Andinos SA", Alias = "TASA", Estado = false }));
            Empresa objEmpresa = objEmpresaBL.TraerEmpresa(id);
            Assert.Equal("Transportes Andinos SA", objEmpresa.Razon);
            Assert.False(objEmpresa.Estado);
            Assert.Equal(1, objEmpresaBL.EliminarEmpresa(id));
            Assert.Equal(0, objEmpresaBL.TraerEmpresa(id).IdEmpresa);
        }

        [Fact]
        public void Gerencia_Crud()
        {
            GerenciaBL objGerenciaBL = new GerenciaBL();
            int id = objGerenciaBL.InsertarGerencia(new Gerencia { Descripcion = "Gerencia de Operaciones" });
            Assert.Contains(objGerenciaBL.ListarGerencia(), g => g.IdGerencia == id);
            Assert.Equal(1, objGerenciaBL.ActualizarGerencia(new Gerencia { IdGerencia = id, Descripcion = "Gerencia de Logistica" }));
            Assert.Equal("Gerencia de Logistica", objGerenciaBL.TraerGerencia(id).Descripcion);
            Assert.Equal(1, objGerenciaBL.EliminarGerencia(id));
            Assert.Equal(0, objGerenciaBL.TraerGerencia(id).IdGerencia);
        }

        [Fact]
        public void MaeArchivo_CrudAndDataSetListWithNames()
        {
            MaeArchivoBL objMaeArchivoBL = new MaeArchivoBL();
            int idGerencia = ComunTests.NuevaGerencia("Gerencia de Archivo");
            int idUsuario = NuevoUsuario("Rosa Quispe", 0);
            int id = NuevoArchivo("Archivo Periferico", idUsuario, idGerencia);

            // The typed list resolves the owner's name and the gerencia description.
            // ListarMaeArchivo2 returns the same archives as a DataSet, searched here with a
            // DataTable.Select expression on its first table.
            Assert.Contains(objMaeArchivoBL.ListarMaeArchivo(), m => m.IdArchivo == id && m.Usuario == "Rosa Quispe" && m.Gerencia == "Gerencia de Archivo");
            DataRow fila = objMaeArchivoBL.ListarMaeArchivo2().Tables[0].Select("IdArchivo = " + id).Single();
            Assert.Equal("Archivo Periferico", fila["Descripcion"]);

            // The update sends back the fetched object, so the gerencia link is kept and still
            // resolves afterwards.
            MaeArchivo objMaeArchivo = objMaeArchivoBL.TraerMaeArchivo(id);
            objMaeArchivo.Descripcion = "Archivo Central";
            Assert.Equal(1, objMaeArchivoBL.ActualizarMaeArchivo(objMaeArchivo));
            Assert.Equal("Archivo Central", objMaeArchivoBL.TraerMaeArchivo(id).Descripcion);
            Assert.Contains(objMaeArchivoBL.ListarMaeArchivo(), m => m.IdArchivo == id && m.Gerencia == "Gerencia de Archivo");
            Assert.Equal(1, objMaeArchivoBL.EliminarMaeArchivo(id));
            Assert.Equal(0, objMaeArchivoBL.TraerMaeArchivo(id).IdArchivo);
        }

        [Fact]
        public void Parametros_CrudAndListByGroup()
        {
            ParametrosBL objParametrosBL = new ParametrosBL();
            int idDias = objParametrosBL.InsertarParametros(new Parametros { Valor = "7", Descripcion = "Dias de prestamo", Grupo = "PRESTAMO", Habilitado = true });
            int idRuta = objParametrosBL.InsertarParametros(new Parametros { Valor = "/srv/adjuntos", Descripcion = "Ruta", Grupo = "RUTAS", Habilitado = true });

            Assert.Contains(objParametrosBL.ListarParametrosxTipo("PRESTAMO"), p => p.Id == idDias);
            // Assert.All requires every row of the group listing to carry that group, so
            // parameters of RUTAS or any other group must be left out.
            Assert.All(objParametrosBL.ListarParametrosxTipo("PRESTAMO"), p => Assert.Equal("PRESTAMO", p.Grupo));
            Assert.DoesNotContain(objParametrosBL.ListarParametrosxTipo("PRESTAMO"), p => p.Id == idRuta);

            Assert.Equal(1, objParametrosBL.ActualizarParametros(new Parametros { Id = idDias, Valor = "15", Descripcion = "Dias de prestamo", Grupo = "PRESTAMO", Habilitado = false }));
            Parametros objParametros = objParametrosBL.TraerParametros(idDias);
            Assert.Equal("15", objParametros.Valor);
            Assert.False(objParametros.Habilitado);
            Assert.Equal(1, objParametrosBL.EliminarParametros(idDias));
            Assert.Equal(1, objParametrosBL.EliminarParametros(idRuta));
            Assert.Equal(0, objParametrosBL.TraerParametros(idDias).Id);
        }

        [Fact]
        public void TipoProceso_Crud()
        {
            TipoProcesoBL objTipoProcesoBL = new TipoProcesoBL();
            int id = objTipoProcesoBL.InsertarTipoProceso(new TipoProceso { Descripcion = "Cobranza" });
            Assert.Contains(objTipoProcesoBL.ListarTipoProceso(), t => t.IdTipoProceso == id);
            Assert.Equal(1, objTipoProcesoBL.ActualizarTipoProceso(new TipoProceso { IdTipoProceso = id, Descripcion = "Cobranza Judicial" }));
            Assert.Equal("Cobranza Judicial", objTipoProcesoBL.TraerTipoProceso(id).Descripcion);
            Assert.Equal(1, objTipoProcesoBL.EliminarTipoProceso(id));
            Assert.Equal(0, objTipoProcesoBL.TraerTipoProceso(id).IdTipoProceso);
        }

        [Fact]
        public void DocumentoAdjunto_Crud()
        {
            DocumentoAdjuntoBL objDocumentoAdjuntoBL = new DocumentoAdjuntoBL();
            int id = objDocumentoAdjuntoBL.InsertarDocumentoAdjunto(new DocumentoAdjunto { IdDocumento = 41, Ruta = "/srv/adjuntos/41", NombreArchivo = "contrato.pdf" });
            Assert.Contains(objDocumentoAdjuntoBL.ListarDocumentoAdjunto(), d => d.IdDocumentoAdjunto == id && d.NombreArchivo == "contrato.pdf");
            Assert.Equal(1, objDocumentoAdjuntoBL.ActualizarDocumentoAdjunto(new DocumentoAdjunto { IdDocumentoAdjunto = id, IdDocumento = 41, Ruta = "/srv/adjuntos/41", NombreArchivo = "adenda.pdf" }));
            Assert.Equal("adenda.pdf", objDocumentoAdjuntoBL.TraerDocumentoAdjunto(id).NombreArchivo);
            Assert.Equal(1, objDocumentoAdjuntoBL.EliminarDocumentoAdjunto(id));
            Assert.Equal(0, objDocumentoAdjuntoBL.TraerDocumentoAdjunto(id).IdDocumentoAdjunto);
        }

        [Fact]
        public void DocumentoAdjuntoTemp_GuidKeyRoundTrips()
        {
            DocumentoAdjunto_TempBL objTempBL = new DocumentoAdjunto_TempBL();
            Guid carga = Guid.NewGuid();
            // The insert returns the IdDocumentoAdjunto the caller supplied, 901 here, so
            // temporary attachments are keyed by the caller rather than by a generated id. The
            // Guid groups the two files of one upload.
            Assert.Equal(901, objTempBL.InsertarDocumentoAdjunto_Temp(new DocumentoAdjunto_Temp { IdDocumento_Temp = carga, Ruta = "/tmp/up", NombreArchivo = "a.pdf", NombreInterno = "x1.pdf", IdDocumentoAdjunto = 901 }));
            objTempBL.InsertarDocumentoAdjunto_Temp(new DocumentoAdjunto_Temp { IdDocumento_Temp = carga, Ruta = "/tmp/up", NombreArchivo = "b.pdf", NombreInterno = "x2.pdf", IdDocumentoAdjunto = 902 });

            // Counting only within this upload's Guid keeps rows from earlier runs out of the
            // total of 2.
            Assert.Equal(2, objTempBL.ListarDocumentoAdjunto_Temp().Count(t => t.IdDocumento_Temp == carga));
            DocumentoAdjunto_Temp objTemp = objTempBL.TraerDocumentoAdjunto_Temp(902);
            Assert.Equal(carga, objTemp.IdDocumento_Temp);
            Assert.Equal("x2.pdf", objTemp.NombreInterno);

            Guid otraCarga = Guid.NewGuid();
            // The update moves the attachment to another upload Guid and is read back by its
            // unchanged key, 902.
            objTemp.IdDocumento_Temp = otraCarga;
            objTemp.NombreArchivo = "c.pdf";
            Assert.Equal(1, objTempBL.ActualizarDocumentoAdjunto_Temp(objTemp));
            Assert.Equal(otraCarga, objTempBL.TraerDocumentoAdjunto_Temp(902).IdDocumento_Temp);

            Assert.Equal(1, objTempBL.EliminarDocumentoAdjunto_Temp(901));
            Assert.Equal(1, objTempBL.EliminarDocumentoAdjunto_Temp(902));
            Assert.Equal(Guid.Empty, objTempBL.TraerDocumentoAdjunto_Temp(902).IdDocumento_Temp);
        }

        [Fact]
        public void DocumentosArchivo_CrudByNumberAndChecks()
        {
            DocumentosArchivoBL objDocumentosBL = new DocumentosArchivoBL();
            int idGerencia = ComunTests.NuevaGerencia("Gerencia de Riesgos");
            int idArea = new AreasBL().InsertarAreas(new Areas { Descripcion = "Custodia", IdGerencia = idGerencia });
            int idArchivo = NuevoArchivo("Archivo Riesgos", NuevoUsuario("Luis Rojas", idArea), idGerencia);
            Guid carga = Guid.NewGuid();
            // The time of day, 09:30, is stored and expected back exactly in Fecha.
            DateTime fecha = new DateTime(2025, 3, 14, 9, 30, 0);
            int id = objDocumentosBL.InsertarDocumentosArchivo(new DocumentosArchivo
            {
                IdDocumento_Temp = carga, IdArchivo = idArchivo, IdGerencia = idGerencia, IdTramite = 7001, Descripcion = "Informe de riesgo crediticio",
                Numero = "INF-001-2025", Estado = 1, Anho = "2025", Fecha = fecha, UbicacionFisica = "Estante 4", IdCartera = 3, CodigoDocumento = "D-7001"
            });

            DocumentosArchivo objDocumento = objDocumentosBL.TraerDocumentosArchivo(id);
            Assert.Equal(carga, objDocumento.IdDocumento_Temp);
            // Archive, gerencia and area names are resolved on read. The document is given no
            // area, so "Custodia" reaches it only through related records. State 1 reads as
            // "Archivado".
            Assert.Equal("Archivo Riesgos", objDocumento.Archivo);
            Assert.Equal("Gerencia de Riesgos", objDocumento.Gerencia);
            Assert.Equal("Custodia", objDocumento.Area);
            Assert.Equal("Archivado", objDocumento.EstadoDocumento);
            Assert.Equal(fecha, objDocumento.Fecha);
            Assert.Equal(id, objDocumentosBL.TraerDocumentosArchivoxNumero("INF-001-2025").IdDocumento);
            Assert.Contains(objDocumentosBL.ListarDocumentosArchivo(), d => d.IdDocumento == id);

            // RevisarDocSTD matches on tramite, description, number and calendar day. Midnight of
            // the stored day finds the 09:30 document and returns 1, while the next day or another
            // description returns 0.
            Assert.Equal(1, objDocumentosBL.RevisarDocSTD(7001, "Informe de riesgo crediticio", "INF-001-2025", fecha.Date));
            Assert.Equal(0, objDocumentosBL.RevisarDocSTD(7001, "Informe de riesgo crediticio", "INF-001-2025", fecha.AddDays(1)));
            Assert.Equal(0, objDocumentosBL.RevisarDocSTD(7001, "Otro asunto", "INF-001-2025", fecha));
            // verificarDocGLC is true for the tramite 7001 just stored and false for 7002, which
            // no document here uses.
            Assert.True(objDocumentosBL.verificarDocGLC(7001));
            Assert.False(objDocumentosBL.verificarDocGLC(7002));

            // After the change to state 2 and the renumbering, the new number finds the document
            // as "Prestado". The old number returns an entity with IdDocumento 0.
            objDocumento.Estado = 2;
            objDocumento.Numero = "INF-002-2025";
            Assert.Equal(1, objDocumentosBL.ActualizarDocumentosArchivo(objDocumento));
            Assert.Equal("Prestado", objDocumentosBL.TraerDocumentosArchivoxNumero("INF-002-2025").EstadoDocumento);
            Assert.Equal(0, objDocumentosBL.TraerDocumentosArchivoxNumero("INF-001-2025").IdDocumento);

            Assert.Equal(1, objDocumentosBL.EliminarDocumentosArchivo(id));
            Assert.Equal(0, objDocumentosBL.TraerDocumentosArchivo(id).IdDocumento);
        }

        [Fact]
        public void DocumentosArchivo_ConsultaFiltersAndOpenDates()
        {
            DocumentosArchivoBL objDocumentosBL = new DocumentosArchivoBL();
            int idGerencia = ComunTests.NuevaGerencia("Gerencia de Consulta");
            int idArea = new AreasBL().InsertarAreas(new Areas { Descripcion = "Mesa de partes", IdGerencia = idGerencia });
            int idArchivoA = NuevoArchivo("Archivo A", NuevoUsuario("Ana Torres", idArea), idGerencia);
            int idArchivoB = NuevoArchivo("Archivo B", NuevoUsuario("Beto Diaz", 0), idGerencia);
            int enero = NuevoDocumento(idArchivoA, idGerencia, "Contrato de arrendamiento", "C-01", new DateTime(2024, 1, 10));
            int junio = NuevoDocumento(idArchivoB, idGerencia, "Contrato de servicios", "C-02", new DateTime(2024, 6, 10));

            DocumentosArchivoFiltro filtro = new DocumentosArchivoFiltro { IdGerencia = idGerencia };
            // With only the gerencia set, both documents come back; a start in March then keeps
            // only June.
            Assert.Equal(new[] { enero, junio }, Ids(objDocumentosBL.ConsultaDocumentos(filtro), "IdDocumento"));

            filtro.FechaInicio = new DateTime(2024, 3, 1);
            Assert.Equal(new[] { junio }, Ids(objDocumentosBL.ConsultaDocumentos(filtro), "IdDocumento"));
            // Returning FechaInicio to DateTime.MinValue leaves the start open, so an end in March
            // keeps only January.
            filtro.FechaInicio = DateTime.MinValue;
            filtro.FechaFin = new DateTime(2024, 3, 1);
            Assert.Equal(new[] { enero }, Ids(objDocumentosBL.ConsultaDocumentos(filtro), "IdDocumento"));

            // The area filter follows the archive's owner. Archive A's owner is in the new area
            // and archive B's owner has area 0, so only January matches even though both share the
            // gerencia.
            Assert.Equal(new[] { enero }, Ids(objDocumentosBL.ConsultaDocumentos(new DocumentosArchivoFiltro { IdGerencia = idGerencia, IdArea = idArea }), "IdDocumento"));
            Assert.Equal(new[] { junio }, Ids(objDocumentosBL.ConsultaDocumentos(new DocumentosArchivoFiltro { IdArchivo = idArchivoB }), "IdDocumento"));
            // Descripcion matches contained text, so "servicios" picks the June contract, and the
            // derived code plus year pick January. No document is in state 2, so that filter
            // returns nothing.
            Assert.Equal(new[] { junio }, Ids(objDocumentosBL.ConsultaDocumentos(new DocumentosArchivoFiltro { IdGerencia = idGerencia, Descripcion = "servicios" }), "IdDocumento"));
            Assert.Equal(new[] { enero }, Ids(objDocumentosBL.ConsultaDocumentos(new DocumentosArchivoFiltro { IdGerencia = idGerencia, CodigoDocumento = "COD-C-01", Anho = "2024" }), "IdDocumento"));
            Assert.Empty(Ids(objDocumentosBL.ConsultaDocumentos(new DocumentosArchivoFiltro { IdGerencia = idGerencia, IdEstado = 2 }), "IdDocumento"));
        }

        [Fact]
        public void Prestamo_CrudSearchAndLoansToClose()
        {
            PrestamoBL objPrestamoBL = new PrestamoBL();
            int idGerencia = ComunTests.NuevaGerencia("Gerencia de Prestamos");
            int idArea = new AreasBL().InsertarAreas(new Areas { Descripcion = "Creditos", IdGerencia = idGerencia });
            int idUsuario = NuevoUsuario("Carla Vega", idArea);
            int idArchivo = NuevoArchivo("Archivo Creditos", idUsuario, idGerencia);
            int idDocumento = NuevoDocumento(idArchivo, idGerencia, "Pagare 554", "P-554", new DateTime(2024, 2, 1));
            // Two loans of the same document start in state 1. The later one is then set to state
            // 2, which the listing shows as "Devuelto", together with the document, archive and
            // user names.
            int abierto = objPrestamoBL.InsertarPrestamo(new Prestamo { IdDocumento = idDocumento, Fecha = new DateTime(2024, 5, 2), IdUsuario = idUsuario, Estado = 1, Observaciones = "Revision" });
            int cerrado = objPrestamoBL.InsertarPrestamo(new Prestamo { IdDocumento = idDocumento, Fecha = new DateTime(2024, 8, 2), IdUsuario = idUsuario, Estado = 1 });

            Prestamo objPrestamo = objPrestamoBL.TraerPrestamo(cerrado);
            objPrestamo.Estado = 2;
            Assert.Equal(1, objPrestamoBL.ActualizarPrestamo(objPrestamo));
            Prestamo objListado = objPrestamoBL.ListarPrestamo().Single(p => p.IdPrestamo == cerrado);
            Assert.Equal("Devuelto", objListado.EstadoPrestamo);
            Assert.Equal("Pagare 554", objListado.Documento);
            Assert.Equal("Archivo Creditos", objListado.Archivo);
            Assert.Equal("Carla Vega", objListado.Usuario);

            // DateTime.MinValue and MaxValue span every loan, and an end in late June keeps only
            // the May loan. The second filter reaches the August loan through the borrower's area,
            // with a start in late June and part of the document name.
            PrestamoFiltro filtro = new PrestamoFiltro { IdGerencia = idGerencia, FechaInicio = DateTime.MinValue, FechaFin = DateTime.MaxValue };
            Assert.Equal(new[] { abierto, cerrado }, Ids(objPrestamoBL.ConsultaPrestamos(filtro), "IdPrestamo"));
            filtro.FechaFin = new DateTime(2024, 6, 30);
            Assert.Equal(new[] { abierto }, Ids(objPrestamoBL.ConsultaPrestamos(filtro), "IdPrestamo"));
            filtro = new PrestamoFiltro { IdArea = idArea, FechaInicio = new DateTime(2024, 6, 30), FechaFin = DateTime.MaxValue, Documento = "Pagare" };
            Assert.Equal(new[] { cerrado }, Ids(objPrestamoBL.ConsultaPrestamos(filtro), "IdPrestamo"));

            // Both close lists return only the open loan, because the other is in state 2, and
            // find the document through its derived code "COD-P-554".
            PrestamoBusqueda busqueda = new PrestamoBusqueda { IdGerencia = idGerencia, CodigoDocumento = "COD-P-554" };
            Assert.Equal(new[] { abierto }, Ids(objPrestamoBL.ListarPrestamosxCerrar(busqueda), "IdPrestamo"));
            Assert.Equal(new[] { abierto }, Ids(objPrestamoBL.ListarPrestamosxCerrar2(busqueda), "IdPrestamo"));

            Assert.Equal(1, objPrestamoBL.EliminarPrestamo(cerrado));
            Assert.Equal(0, objPrestamoBL.TraerPrestamo(cerrado).IdPrestamo);
        }

        [Fact]
        public void Asignacion_CrudByLoanByUserAndWord()
        {
            AsignacionBL objAsignacionBL = new AsignacionBL();
            int idGerencia = ComunTests.NuevaGerencia("Gerencia de Asignaciones");
            int idUsuario = NuevoUsuario("Diego Salas", 0);
            int idOrigen = NuevoUsuario("Elena Ruiz", 0);
            int idDocumento = NuevoDocumento(NuevoArchivo("Archivo Legal", idOrigen, idGerencia), idGerencia, "Expediente judicial 88", "EJ-88", new DateTime(2024, 4, 4));
            int idPrestamo = new PrestamoBL().InsertarPrestamo(new Prestamo { IdDocumento = idDocumento, Fecha = new DateTime(2024, 4, 5), IdUsuario = idUsuario, Estado = 1 });

            // The assignment links the loan to the borrower and names a second user as its origin.
            // Consulting by loan resolves both names, and Single requires exactly one assignment
            // row.
            int id = objAsignacionBL.InsertarAsignacion(new Asignacion { IdPrestamo = idPrestamo, Fecha = new DateTime(2024, 4, 6), IdUsuario = idUsuario, Estado = "P", IdUsuarioOrigen = idOrigen, Comentario = "Para revision" });
            DataRow fila = objAsignacionBL.ConsultarAsignaciones(idPrestamo).Rows.Cast<DataRow>().Single();
            Assert.Equal(id, Convert.ToInt32(fila["IdAsignacion"]));
            Assert.Equal("Diego Salas", fila["Usuario"]);
            Assert.Equal("Elena Ruiz", fila["UsuarioOrigen"]);

            // ListarAsignacion filters by assigned user and a word from the loaned document's
            // description. "judicial" or a blank word finds the assignment; an unrelated word, or
            // the origin user, gives nothing.
            Assert.Equal(new[] { id }, Ids(objAsignacionBL.ListarAsignacion(idUsuario, "judicial"), "IdAsignacion"));
            Assert.Equal(new[] { id }, Ids(objAsignacionBL.ListarAsignacion(idUsuario, ""), "IdAsignacion"));
            Assert.Empty(Ids(objAsignacionBL.ListarAsignacion(idUsuario, "tributario"), "IdAsignacion"));
            Assert.Empty(Ids(objAsignacionBL.ListarAsignacion(idOrigen, "judicial"), "IdAsignacion"));

            Assert.Equal(1, objAsignacionBL.ActualizarAsignacion(new Asignacion { IdAsignacion = id, IdPrestamo = idPrestamo, Fecha = new DateTime(2024, 4, 7), IdUsuario = idUsuario, Estado = "A" }));
            Assert.Equal("A", objAsignacionBL.TraerAsignacion(id).Estado);
            Assert.Contains(objAsignacionBL.ListarAsignacion(), a => a.IdAsignacion == id);
            // After the assignment, the second close list, reached by user with an IdEstado of 0,
            // still returns the loan, which is in state 1.
            Assert.Equal(new[] { idPrestamo }, Ids(new PrestamoBL().ListarPrestamosxCerrar2(new PrestamoBusqueda { IdUsuario = idUsuario, IdEstado = 0 }), "IdPrestamo"));

            Assert.Equal(1, objAsignacionBL.EliminarAsignacion(id));
            Assert.Equal(0, objAsignacionBL.TraerAsignacion(id).IdAsignacion);
        }

        [Fact]
        public void Solicitud_CrudSearchToAttendAndCaseFiles()
        {
            SolicitudBL objSolicitudBL = new SolicitudBL();
            int idGerencia = ComunTests.NuevaGerencia("Gerencia de Solicitudes");
            int idGuardian = NuevoUsuario("Fabio Cano", 0);
            int idSolicitante = NuevoUsuario("Gina Paz", 0);
            int idArchivo = NuevoArchivo("Archivo Solicitudes", idGuardian, idGerencia);
            // Both requests go to the same archive in state 1. The July one is then set to state 3
            // with a reason and a number, which changes the state-filter results below.
            int marzo = objSolicitudBL.InsertarSolicitud(new Solicitud { Fecha = new DateTime(2024, 3, 3), IdUsuario = idSolicitante, Descripcion = "Copia de contrato", Estado = 1, IdArchivo = idArchivo, IdGerencia = idGerencia, codigoDocumento = "S-1" });
            int julio = objSolicitudBL.InsertarSolicitud(new Solicitud { Fecha = new DateTime(2024, 7, 3), IdUsuario = idSolicitante, Descripcion = "Original de pagare", Estado = 1, IdArchivo = idArchivo, IdGerencia = idGerencia });

            Solicitud objSolicitud = objSolicitudBL.TraerSolicitud(julio);
            objSolicitud.Estado = 3;
            objSolicitud.MotivoRechazo = "No existe";
            objSolicitud.Numero = "SOL-77";
            Assert.Equal(1, objSolicitudBL.ActualizarSolicitud(objSolicitud));
            Assert.Equal("SOL-77", objSolicitudBL.TraerSolicitud(julio).Numero);
            Assert.Contains(objSolicitudBL.ListarSolicitud(), s => s.IdSolicitud == marzo && s.Usuario == "Gina Paz" && s.IdArchivo == idArchivo);

            // Open bounds use DateTime.MinValue and MaxValue, and a May start keeps only July. The
            // archive filter with state 1 keeps only March, because July is now in state 3.
            SolicitudFiltro filtro = new SolicitudFiltro { IdUsuario = idSolicitante, FechaInicio = DateTime.MinValue, FechaFin = DateTime.MaxValue };
            Assert.Equal(new[] { marzo, julio }, Ids(objSolicitudBL.ConsultaSolicitudes(filtro), "IdSolicitud"));
            filtro.FechaInicio = new DateTime(2024, 5, 1);
            Assert.Equal(new[] { julio }, Ids(objSolicitudBL.ConsultaSolicitudes(filtro), "IdSolicitud"));
            Assert.Equal(new[] { marzo }, Ids(objSolicitudBL.ConsultaSolicitudes(new SolicitudFiltro { IdArchivo = idArchivo, IdEstado = 1, FechaFin = DateTime.MaxValue }), "IdSolicitud"));

            // Requests to attend are found through the archive owner. The owner sees the March
            // request in state 1, while the requester, who owns no archive, sees none.
            Assert.Equal(new[] { marzo }, Ids(objSolicitudBL.ListarSolicitudParaAtender(1, idGuardian, 0).Tables[0], "IdSolicitud"));
            Assert.Empty(Ids(objSolicitudBL.ListarSolicitudParaAtender(1, idSolicitante, 0).Tables[0], "IdSolicitud"));

            int idExpediente = new DocumentosArchivoBL().InsertarDocumentosArchivo(new DocumentosArchivo { IdArchivo = idArchivo, IdGerencia = idGerencia, IdCartera = 12, Descripcion = "Deudor Comercial Lima SAC", Numero = "LET-3321", Fecha = new DateTime(2024, 1, 1) });
            // BuscarExpedientesGLC matches a cartera, part of the description, or part of the
            // number. Cartera 12 with a phrase from the description, or "3321" alone, finds the
            // file, while cartera 13 finds nothing.
            Assert.Equal(new[] { idExpediente }, Ids(objSolicitudBL.BuscarExpedientesGLC(idGerencia, 0, 12, "Comercial Lima", "").Tables[0], "IdDocumento"));
            Assert.Equal(new[] { idExpediente }, Ids(objSolicitudBL.BuscarExpedientesGLC(idGerencia, 0, 0, "", "3321").Tables[0], "IdDocumento"));
            Assert.Empty(Ids(objSolicitudBL.BuscarExpedientesGLC(idGerencia, 0, 13, "", "").Tables[0], "IdDocumento"));

            Assert.Equal(1, objSolicitudBL.EliminarSolicitud(marzo));
            Assert.Equal(0, objSolicitudBL.TraerSolicitud(marzo).IdSolicitud);
        }
    }
}
