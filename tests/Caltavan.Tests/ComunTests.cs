/*
 * xUnit tests that drive the business classes for areas, modules, roles, module-role links,
 * document types and users through insert, list, fetch, update and delete against the configured
 * database. Each test creates its own rows and checks them by the ids the inserts return, so rows
 * left by other tests do not upset most assertions. Updates and deletes are expected to return 1
 * when a row changes and 0 when none does. A fetch of a missing id is expected to give an entity
 * whose id is 0. Parallel runs are disabled for the assembly, so tests sharing tables never run at
 * once.
 */
using System.Data;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;
using Caltavan.SGCPD.BL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Caltavan.Tests
{
    public class ComunTests
    {
        /// <summary>
        /// Creates a gerencia through the SGCPD business class and returns its new id; the row is
        /// never removed, so repeated runs add rows with the same description.
        /// </summary>
        internal static int NuevaGerencia(string descripcion)
        {
            return new GerenciaBL().InsertarGerencia(new SGCPD.BE.Gerencia { Descripcion = descripcion });
        }

        [Fact]
        public void Areas_CrudThroughBL_ListCarriesGerenciaName()
        {
            AreasBL objAreasBL = new AreasBL();
            int idGerencia = NuevaGerencia("Gerencia de Finanzas");
            int id = objAreasBL.InsertarAreas(new Areas { Descripcion = "Contabilidad", IdGerencia = idGerencia });
            Assert.True(id > 0);
            // The list must carry the gerencia description joined from IdGerencia, which is why
            // the area is created under a fresh gerencia.
            Assert.Contains(objAreasBL.ListarAreas(), a => a.IdArea == id && a.Descripcion == "Contabilidad" && a.Gerencia == "Gerencia de Finanzas");

            Assert.Equal(1, objAreasBL.ActualizarAreas(new Areas { IdArea = id, Descripcion = "Tesoreria", IdGerencia = idGerencia }));
            Areas objAreas = objAreasBL.TraerAreas(id);
            Assert.Equal("Tesoreria", objAreas.Descripcion);
            Assert.Equal(idGerencia, objAreas.IdGerencia);

            Assert.Equal(1, objAreasBL.EliminarAreas(id));
            // A fetch of the deleted id comes back with IdArea 0, and deleting it a second time
            // reports 0 rows.
            Assert.Equal(0, objAreasBL.TraerAreas(id).IdArea);
            Assert.Equal(0, objAreasBL.EliminarAreas(id));
        }

        [Fact]
        public void Modulos_CrudAndListByApplication()
        {
            ModulosBL objModulosBL = new ModulosBL();
            int idArchivo = objModulosBL.InsertarModulos(new Modulos { Descripcion = "Prestamos", Aplicacion = "SGCPD" });
            int idIndice = objModulosBL.InsertarModulos(new Modulos { Descripcion = "Indices", Aplicacion = "SCGDE" });

            Assert.Contains(objModulosBL.ListarModulos("SGCPD"), m => m.Id == idArchivo);
            Assert.DoesNotContain(objModulosBL.ListarModulos("SGCPD"), m => m.Id == idIndice);
            // Every module listed for SCGDE must carry that application, whatever other tests have
            // inserted.
            Assert.All(objModulosBL.ListarModulos("SCGDE"), m => Assert.Equal("SCGDE", m.Aplicacion));
            // Filtering by application is exact: lowercase text and null both match nothing, and
            // these assertions assume no module was stored with such values.
            Assert.Empty(objModulosBL.ListarModulos("sgcpd"));
            Assert.Empty(objModulosBL.ListarModulos(null));

            // Moving a module to another application through an update must make it appear in that
            // application's list.
            Assert.Equal(1, objModulosBL.ActualizarModulos(new Modulos { Id = idIndice, Descripcion = "Indices", Aplicacion = "SGCPD" }));
            Assert.Equal("SGCPD", objModulosBL.TraerModulos(idIndice).Aplicacion);
            Assert.Contains(objModulosBL.ListarModulos("SGCPD"), m => m.Id == idIndice);

            Assert.Equal(1, objModulosBL.EliminarModulos(idArchivo));
            Assert.Equal(1, objModulosBL.EliminarModulos(idIndice));
            Assert.Equal(0, objModulosBL.TraerModulos(idIndice).Id);
        }

        [Fact]
        public void Roles_CrudKeepsActivoFlag()
        {
            RolesBL objRolesBL = new RolesBL();
            int id = objRolesBL.InsertarRoles(new Roles { Descripcion = "Archivero", Activo = true, Aplicacion = "SGCPD" });
            Assert.Contains(objRolesBL.ListarRoles(), r => r.IdRol == id && r.Activo && r.Aplicacion == "SGCPD");

            // Activo false must be written and read back as well, not just true.
            Assert.Equal(1, objRolesBL.ActualizarRoles(new Roles { IdRol = id, Descripcion = "Archivero", Activo = false, Aplicacion = "SGCPD" }));
            Roles objRoles = objRolesBL.TraerRoles(id);
            Assert.False(objRoles.Activo);
            Assert.Equal("Archivero", objRoles.Descripcion);

            Assert.Equal(1, objRolesBL.EliminarRoles(id));
            Assert.Equal(0, objRolesBL.TraerRoles(id).IdRol);
        }

        [Fact]
        public void ModulosRoles_CrudListCarriesNames()
        {
            // The module and both roles stay in place after the test; only the link row is
            // deleted.
            int idModulo = new ModulosBL().InsertarModulos(new Modulos { Descripcion = "Solicitudes", Aplicacion = "SGCPD" });
            int idRol = new RolesBL().InsertarRoles(new Roles { Descripcion = "Jefe", Activo = true, Aplicacion = "SGCPD" });
            int idOtroRol = new RolesBL().InsertarRoles(new Roles { Descripcion = "Auditor", Activo = true, Aplicacion = "SGCPD" });
            ModulosRolesBL objModulosRolesBL = new ModulosRolesBL();

            int id = objModulosRolesBL.InsertarModulosRoles(new ModulosRoles { IdModulo = idModulo, IdRol = idRol });
            // The list carries the module and role descriptions resolved from the ids stored in
            // the link.
            Assert.Contains(objModulosRolesBL.ListarModulosRoles(), mr => mr.Id == id && mr.Modulo == "Solicitudes" && mr.Rol == "Jefe");

            Assert.Equal(1, objModulosRolesBL.ActualizarModulosRoles(new ModulosRoles { Id = id, IdModulo = idModulo, IdRol = idOtroRol }));
            Assert.Equal(idOtroRol, objModulosRolesBL.TraerModulosRoles(id).IdRol);
            // After the role is switched, the list must show the new role's description.
            Assert.Contains(objModulosRolesBL.ListarModulosRoles(), mr => mr.Id == id && mr.Rol == "Auditor");

            Assert.Equal(1, objModulosRolesBL.EliminarModulosRoles(id));
            Assert.Equal(0, objModulosRolesBL.TraerModulosRoles(id).Id);
        }

        [Fact]
        public void TipoDocumento_BothFamiliesAndDataSetList()
        {
            TipoDocumentoBL objTipoDocumentoBL = new TipoDocumentoBL();
            int idGerencia = NuevaGerencia("Gerencia Legal");

            // This family stores a gerencia and is keyed by IdTipoDocumento.
            int idScgde = objTipoDocumentoBL.InsertarTipoDocumento(new TipoDocumento { Descripcion = "Oficio", IdGerencia = idGerencia });
            Assert.Contains(objTipoDocumentoBL.ListarTipoDocumento(), t => t.IdTipoDocumento == idScgde && t.Gerencia == "Gerencia Legal");
            Assert.Equal(1, objTipoDocumentoBL.ActualizarTipoDocumento(new TipoDocumento { IdTipoDocumento = idScgde, Descripcion = "Oficio Multiple", IdGerencia = idGerencia }));
            Assert.Equal("Oficio Multiple", objTipoDocumentoBL.TraerTipoDocumento(idScgde).Descripcion);

            // The second family takes no gerencia and is keyed by IdTipo, yet TraerTipoDocumento
            // reads it back with IdGerencia 0, so both families are found by the same lookup.
            int idSgcpd = objTipoDocumentoBL.InsertarTipoDocumento2(new TipoDocumento { Descripcion = "Expediente" });
            Assert.Equal(0, objTipoDocumentoBL.TraerTipoDocumento(idSgcpd).IdGerencia);
            Assert.Equal(1, objTipoDocumentoBL.ActualizarTipoDocumento2(new TipoDocumento { IdTipo = idSgcpd, Descripcion = "Expediente GLC" }));
            Assert.Equal("Expediente GLC", objTipoDocumentoBL.TraerTipoDocumento(idSgcpd).Descripcion);

            // ListarTipoDocumento2 returns a DataSet whose first table must have a Descripcion
            // column.
            DataTable tabla = objTipoDocumentoBL.ListarTipoDocumento2().Tables[0];
            Assert.Contains(tabla.Select(), r => r["Descripcion"].ToString() == "Expediente GLC");

            Assert.Equal(1, objTipoDocumentoBL.EliminarTipoDocumento(idScgde));
            Assert.Equal(1, objTipoDocumentoBL.EliminarTipoDocumento2(idSgcpd));
            // Fetching the deleted second-family row yields IdTipoDocumento 0.
            Assert.Equal(0, objTipoDocumentoBL.TraerTipoDocumento(idSgcpd).IdTipoDocumento);
        }

        [Fact]
        public void TipoDocumento_SgcpdUpdateLeavesGerencia()
        {
            TipoDocumentoBL objTipoDocumentoBL = new TipoDocumentoBL();
            int idGerencia = NuevaGerencia("Gerencia Comercial");
            int id = objTipoDocumentoBL.InsertarTipoDocumento(new TipoDocumento { Descripcion = "Carta", IdGerencia = idGerencia });

            // The second-family update must leave a stored gerencia unchanged; its return value is
            // not checked here.
            objTipoDocumentoBL.ActualizarTipoDocumento2(new TipoDocumento { IdTipo = id, Descripcion = "Carta Notarial" });
            Assert.Equal(idGerencia, objTipoDocumentoBL.TraerTipoDocumento(id).IdGerencia);

            // The first-family update writes IdGerencia as given, so 0 replaces the earlier
            // gerencia.
            objTipoDocumentoBL.ActualizarTipoDocumento(new TipoDocumento { IdTipoDocumento = id, Descripcion = "Carta Notarial", IdGerencia = 0 });
            Assert.Equal(0, objTipoDocumentoBL.TraerTipoDocumento(id).IdGerencia);
            objTipoDocumentoBL.EliminarTipoDocumento(id);
        }

        [Fact]
        public void Usuarios_CrudAndActiveList()
        {
            UsuariosBL objUsuariosBL = new UsuariosBL();
            Usuarios objActivo = new Usuarios { Usuario = "jperez", Password = "x1", IdRol = 1, IdArea = 2, Nombre = "Juan Perez", Email = "jperez@caltavan.pe", UsuarioDirectorioActivo = "CALTAVAN\\jperez", Externo = true, Activo = true, IdArchivo = 3 };
            int idActivo = objUsuariosBL.InsertarUsuarios(objActivo);
            // Only Usuario, Nombre and Activo are set, so the later fetch can check that an unset
            // Email reads back as an empty string.
            int idInactivo = objUsuariosBL.InsertarUsuarios(new Usuarios { Usuario = "mlopez", Nombre = "Maria Lopez", Activo = false });

            // ListarUsuarios must return only active users, while ListarTodosUsuarios returns
            // inactive ones too.
            Assert.Contains(objUsuariosBL.ListarUsuarios(), u => u.IdUsuario == idActivo);
            Assert.DoesNotContain(objUsuariosBL.ListarUsuarios(), u => u.IdUsuario == idInactivo);
            Assert.Contains(objUsuariosBL.ListarTodosUsuarios(), u => u.IdUsuario == idInactivo);

            Usuarios objLeido = objUsuariosBL.TraerUsuarios(idActivo);
            Assert.Equal("CALTAVAN\\jperez", objLeido.UsuarioDirectorioActivo);
            Assert.True(objLeido.Externo);
            Assert.Equal(3, objLeido.IdArchivo);
            Assert.Equal(string.Empty, objUsuariosBL.TraerUsuarios(idInactivo).Email);

            // The entity read back is modified and passed to the update; turning Activo off must
            // drop the user from the active list.
            objLeido.Activo = false;
            objLeido.Email = "juan.perez@caltavan.pe";
            Assert.Equal(1, objUsuariosBL.ActualizarUsuarios(objLeido));
            Assert.Equal("juan.perez@caltavan.pe", objUsuariosBL.TraerUsuarios(idActivo).Email);
            Assert.DoesNotContain(objUsuariosBL.ListarUsuarios(), u => u.IdUsuario == idActivo);

            // Both users are removed, and a later fetch of either id returns IdUsuario 0.
            Assert.Equal(1, objUsuariosBL.EliminarUsuarios(idActivo));
            Assert.Equal(1, objUsuariosBL.EliminarUsuarios(idInactivo));
            Assert.Equal(0, objUsuariosBL.TraerUsuarios(idActivo).IdUsuario);
        }
    }
}
