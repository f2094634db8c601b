using System;
namespace Caltavan.Comun.BE
{
    /// <summary>
    /// A module of an application; Aplicacion names the application it belongs to.
    /// </summary>
    [Serializable]
    public class Modulos
    {

        private int _Id;
        private string _Descripcion;
        private string _Aplicacion;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        public string Aplicacion
        {
            get { return _Aplicacion; }
            set { _Aplicacion = value; }
        }

    }
}
