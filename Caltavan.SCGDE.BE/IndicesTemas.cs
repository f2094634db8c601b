/*
 * Serializable link row that ties an IdDocumento to an IdTema under its own Id, with the Tema text
 * carried alongside.
 */
using System;

namespace Caltavan.SCGDE.BE
{
    [Serializable]
    public class IndicesTemas
    {
        private int _Id;
        private int _IdDocumento;
        private int _IdTema;
        /// <summary>
        /// Tema is not looked up from IdTema here; it holds only what was assigned, and stays null
        /// if never set.
        /// </summary>
        private string _Tema;      
       

        public string Tema
        {
            get { return _Tema; }
            set { _Tema = value; }
        }
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public int IdDocumento
        {
            get { return _IdDocumento; }
            set { _IdDocumento = value; }
        }
   
        public int IdTema
        {
            get { return _IdTema; }
            set { _IdTema = value; }
        }
      
    }

}
