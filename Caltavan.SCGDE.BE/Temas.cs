/*
 * Serializable pair of an IdTema and its Descripcion; IndicesTemas has a matching IdTema field and
 * a separate Tema string.
 */
using System;

namespace Caltavan.SCGDE.BE
{
    [Serializable]
    public class Temas
    {
        private int _IdTema;
        private string _Descripcion;
        

        public int IdTema
        {
            get { return _IdTema; }
            set { _IdTema = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
       
    }
}
