/*
 * Holds the criteria for a loan search: four int ids and a document code. Because it is a class,
 * copies share one instance. Unset ints read 0 and the code reads null.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    [Serializable]
    public class PrestamoBusqueda
    {
        int _IdArchivo;
        int _IdUsuario;
        int _IdEstado;
        int _IdArea;
        int _IdGerencia;
        /// <summary>
        /// A null code and an empty string are distinct values here; the class does not normalise
        /// one into the other.
        /// </summary>
        string _CodigoDocumento;
        public int IdArchivo { 
            get { return _IdArchivo; } 
            set { _IdArchivo = value; }
        }
        public int IdUsuario { 
            get { return _IdUsuario; } 
            set { _IdUsuario = value; }
        }
        public int IdEstado { 
            get { return _IdEstado; } 
            set { _IdEstado = value; }
        }
        public int IdArea { 
            get { return _IdArea; } 
            set { _IdArea = value; }
        }
        public int IdGerencia { 
            get { return _IdGerencia; } 
            set { _IdGerencia = value; }
        }
        public string CodigoDocumento { 
            get { return _CodigoDocumento; } 
            set { _CodigoDocumento = value; }
        }
    }
}
