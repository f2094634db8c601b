/*
 * Integration tests for the document-index business classes: index records, their files, temporary
 * uploads grouped by a Guid, per-user favourites and topic links. A shared helper inserts an index
 * with fixed keywords and parties. Most checks read the record back to confirm that related names,
 * such as type, area and topic, are filled in from their own tables. Lookups of deleted keys are
 * expected to return an entity with a zero id rather than null.
 */
using System;
using System.Data;
using System.Linq;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;
using Caltavan.SCGDE.BE;
using Caltavan.SCGDE.BL;
using Xunit;

namespace Caltavan.Tests
{
    public class ScgdeTests
    {
        /// <summary>
        /// The number is derived from the title length, so "Informe de cierre" (17 characters) gets
        /// "N-17", which a filter test relies on.
        /// </summary>
        private static int NuevoIndice(string titulo, DateTime fecha, int idArea = 0, int idTipo = 0)
        {
            return new IndicesBL().InsertarIndices(new Indices { Titulo = titulo, Fecha = fecha, IdArea = idArea, IdTipo = idTipo, PalabrasClave = "acta sesion", Destinatario = "Directorio", Emisor = "Secretaria", Numero = "N-" + titulo.Length });
        }

        [Fact]
        public void Indices_CrudWithTypeAndAreaNames()
        {
            IndicesBL objIndicesBL = new IndicesBL();
            int idArea = new AreasBL().InsertarAreas(new Areas { Descripcion = "Secretaria General" });
            int idTipo = new TipoDocumentoBL().InsertarTipoDocumento(new TipoDocumento { Descripcion = "Acta" });
            int id = NuevoIndice("Acta de directorio 12", new DateTime(2024, 2, 2), idArea, idTipo);

            Indices objIndices = objIndicesBL.TraerIndices(id);
            Assert.Equal("Acta", objIndices.Tipo);
            Assert.Equal("Secretaria General", objIndices.Area);
            Assert.Equal(new DateTime(2024, 2, 2), objIndices.Fecha);
            // ListarIndices with the new key is expected to return exactly that record.
            Assert.Equal(new[] { id }, objIndicesBL.ListarIndices(id).Select(i => i.IdDocumento));

            objIndices.Titulo = "Acta de directorio 13";
            Assert.Equal(1, objIndicesBL.ActualizarIndices(objIndices));
            Assert.Equal("Acta de directorio 13", objIndicesBL.TraerIndices(id).Titulo);
            Assert.Equal(1, objIndicesBL.EliminarIndices(id));
            Assert.Equal(0, objIndicesBL.TraerIndices(id).IdDocumento);
        }

        [Fact]
        public void Indices_ListarFiltersAndOpenDates()
        {
            IndicesBL objIndicesBL = new IndicesBL();
            int idGerencia = ComunTests.NuevaGerencia("Gerencia de Indices");
            int idArea = new AreasBL().InsertarAreas(new Areas { Descripcion = "Registro", IdGerencia = idGerencia });
            int idTema = new TemasBL().InsertarTemas(new Temas { Descripcion = "Presupuesto" });
            int enero = NuevoIndice("Memorando de presupuesto", new DateTime(2023, 1, 15, 16, 0, 0), idArea);
            int marzo = NuevoIndice("Informe de cierre", new DateTime(2023, 3, 20), idArea);
            new IndicesTemasBL().InsertarIndicesTemas(new IndicesTemas { IdDocumento = marzo, IdTema = idTema });

            // Listar takes start and end dates as day/month/year strings, where a blank means no
            // bound. It also takes an example index whose set fields act as filters, plus a topic
            // id and a gerencia id, where 0 skips either. Both documents are reached through the
            // area tied to the new gerencia.
            Assert.Equal(new[] { enero, marzo }, SgcpdTests.Ids(objIndicesBL.Listar("", "", new Indices(), 0, idGerencia), "IdDocumento"));
            // The first document is stamped at 16:00 on the end day itself and is still included,
            // so the end bound covers the whole day; a start on the following day drops it.
            Assert.Equal(new[] { enero }, SgcpdTests.Ids(objIndicesBL.Listar("", "15/01/2023", new Indices(), 0, idGerencia), "IdDocumento"));
            Assert.Equal(new[] { marzo }, SgcpdTests.Ids(objIndicesBL.Listar("16/01/2023", "", new Indices(), 0, idGerencia), "IdDocumento"));
            // Only the second document is linked to the topic, so the topic filter returns it
            // alone.
            Assert.Equal(new[] { marzo }, SgcpdTests.Ids(objIndicesBL.Listar("", "", new Indices(), idTema, idGerencia), "IdDocumento"));
            // A word contained in the first title is enough to match it.
            Assert.Equal(new[] { enero }, SgcpdTests.Ids(objIndicesBL.Listar("", "", new Indices { Titulo = "presupuesto" }, 0, idGerencia), "IdDocumento"));
            // With a gerencia of 0, the area and the derived number "N-17" together pick the
            // second document.
            Assert.Equal(new[] { marzo }, SgcpdTests.Ids(objIndicesBL.Listar("", "", new Indices { IdArea = idArea, Numero = "N-17" }, 0, 0), "IdDocumento"));
            // An emisor that matches neither document's "Secretaria" and a gerencia with no areas
            // both give empty results.
            Assert.Empty(SgcpdTests.Ids(objIndicesBL.Listar("", "", new Indices { Emisor = "Gerencia" }, 0, idGerencia), "IdDocumento"));
            Assert.Empty(SgcpdTests.Ids(objIndicesBL.Listar("", "", new Indices(), 0, ComunTests.NuevaGerencia("Gerencia sin indices")), "IdDocumento"));
        }

        [Fact]
        public void Archivos_CrudAndTemporaryFilesByGuid()
        {
            ArchivosBL objArchivosBL = new ArchivosBL();
            int idDocumento = NuevoIndice("Resolucion 45", new DateTime(2024, 5, 5));
            int id = objArchivosBL.InsertarArchivos(new Archivos { IdDocumento = idDocumento, Descripcion = "Original", Ruta = "/srv/idx/45", NombreArchivo = "r45.pdf" });
            Assert.Equal(new[] { id }, objArchivosBL.ListarArchivos(idDocumento).Select(a => a.Id));
            Assert.Equal(1, objArchivosBL.ActualizarArchivos(new Archivos { Id = id, IdDocumento = idDocumento, Descripcion = "Escaneado", Ruta = "/srv/idx/45", NombreArchivo = "r45.pdf" }));
            Assert.Equal("Escaneado", objArchivosBL.TraerArchivos(id).Descripcion);

            // Temporary files are grouped by a caller-supplied Guid. The second insert uses
            // another Guid, so the list for this upload must return a single row.
            Guid carga = Guid.NewGuid();
            objArchivosBL.InsertarArchivosTemporal(new Archivos_Temp { IdDocumentoTemp = carga, Descripcion = "Anexo", Ruta = "/tmp/idx", NombreArchivo = "anexo.pdf" });
            objArchivosBL.InsertarArchivosTemporal(new Archivos_Temp { IdDocumentoTemp = Guid.NewGuid(), NombreArchivo = "otro.pdf" });
            Archivos_Temp objTemp = objArchivosBL.ListarArchivosTemporal(carga).Single();
            Assert.Equal(carga, objTemp.IdDocumentoTemp);
            Assert.Equal("anexo.pdf", objTemp.NombreArchivo);

            Assert.Equal(1, objArchivosBL.EliminarArchivos(id));
            Assert.Equal(0, objArchivosBL.TraerArchivos(id).Id);
        }

        [Fact]
        public void Favoritos_CrudAndListByUserWithTitle()
        {
            FavoritosBL objFavoritosBL = new FavoritosBL();
            int idDocumento = NuevoIndice("Contrato marco 2024", new DateTime(2024, 6, 1));
            int id = objFavoritosBL.InsertarFavoritos(new Favoritos { IdDocumento = idDocumento, Fecha = new DateTime(2024, 6, 2), Estado = true, IdUsuario = 5150 });
            // A second user marks the same document as a favourite. Listing by user 5150 must
            // still return one row, carrying the document title from the index.
            objFavoritosBL.InsertarFavoritos(new Favoritos { IdDocumento = idDocumento, Fecha = new DateTime(2024, 6, 2), Estado = true, IdUsuario = 5151 });

            DataRow fila = objFavoritosBL.ListarFavoritos(5150).Rows.Cast<DataRow>().Single();
            Assert.Equal("Contrato marco 2024", fila["Titulo"]);

            Assert.Equal(1, objFavoritosBL.ActualizarFavoritos(new Favoritos { Id = id, IdDocumento = idDocumento, Fecha = new DateTime(2024, 6, 3), Estado = false, IdUsuario = 5150 }));
            Favoritos objFavoritos = objFavoritosBL.TraerFavoritos(id);
            Assert.False(objFavoritos.Estado);
            Assert.Equal(new DateTime(2024, 6, 3), objFavoritos.Fecha);
            Assert.Equal(1, objFavoritosBL.EliminarFavoritos(id));
            // After the only favourite of user 5150 is deleted, that user's list is empty; user
            // 5151's row is not touched.
            Assert.Equal(0, objFavoritosBL.ListarFavoritos(5150).Rows.Count);
        }

        [Fact]
        public void TemasAndIndicesTemas_CrudWithTopicName()
        {
            TemasBL objTemasBL = new TemasBL();
            IndicesTemasBL objIndicesTemasBL = new IndicesTemasBL();
            int idTema = objTemasBL.InsertarTemas(new Temas { Descripcion = "Licitaciones" });
            int idOtroTema = objTemasBL.InsertarTemas(new Temas { Descripcion = "Auditoria" });
            Assert.Contains(objTemasBL.ListarTemas(), t => t.IdTema == idTema);
            Assert.Equal(1, objTemasBL.ActualizarTemas(new Temas { IdTema = idTema, Descripcion = "Licitaciones publicas" }));
            Assert.Equal("Licitaciones publicas", objTemasBL.TraerTemas(idTema).Descripcion);

            int idDocumento = NuevoIndice("Bases de licitacion", new DateTime(2024, 7, 7));
            int id = objIndicesTemasBL.InsertarIndicesTemas(new IndicesTemas { IdDocumento = idDocumento, IdTema = idTema });
            // Each link row carries its topic's name, and after the update points the link to the
            // other topic, the lookup returns "Auditoria".
            Assert.Equal("Licitaciones publicas", objIndicesTemasBL.ListarIndicesTemas(idDocumento).Single().Tema);
            Assert.Equal(1, objIndicesTemasBL.ActualizarIndicesTemas(new IndicesTemas { Id = id, IdDocumento = idDocumento, IdTema = idOtroTema }));
            Assert.Equal("Auditoria", objIndicesTemasBL.TraerIndicesTemas(id).Tema);
            // The link is removed before the topic it refers to.
            Assert.Equal(1, objIndicesTemasBL.EliminarIndicesTemas(id));
            Assert.Empty(objIndicesTemasBL.ListarIndicesTemas(idDocumento));

            Assert.Equal(1, objTemasBL.EliminarTemas(idTema));
            Assert.Equal(0, objTemasBL.TraerTemas(idTema).IdTema);
        }
    }
}
