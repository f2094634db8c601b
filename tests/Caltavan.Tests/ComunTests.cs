using System.Linq;
using Caltavan.Comun.BE;
using Caltavan.Comun.BL;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Caltavan.Tests
{
    public class ComunTests
    {
        [Fact]
        public void Areas_CrudThroughBL()
        {
            AreasBL objAreasBL = new AreasBL();
            int id = objAreasBL.InsertarAreas(new Areas { Descripcion = "Contabilidad", IdGerencia = 0 });
            Assert.True(id > 0);
            Assert.Contains(objAreasBL.ListarAreas(), a => a.IdArea == id && a.Descripcion == "Contabilidad");

            Assert.Equal(1, objAreasBL.ActualizarAreas(new Areas { IdArea = id, Descripcion = "Tesoreria", IdGerencia = 0 }));
            Assert.Equal("Tesoreria", objAreasBL.TraerAreas(id).Descripcion);

            Assert.Equal(1, objAreasBL.EliminarAreas(id));
            Assert.Equal(0, objAreasBL.TraerAreas(id).IdArea);
        }
    }
}
