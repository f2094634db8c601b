/*
 * Holds one company row: an int id, two strings and a bool status, each with plain get/set access.
 */
using System;

namespace Caltavan.SGCPD.BE
{
    /// <summary>
	/// Representa a la entidad Empresa.
	/// </summary>
	[Serializable]
    public class Empresa
    {
        int _IdEmpresa;
        string _Razon;
        /// <summary>
        /// This Estado is a bool, unlike the string or int Estado in other classes here. It
        /// defaults to false when unset.
        /// </summary>
        bool _Estado;
        string _Alias;
        public int IdEmpresa
        {
            get { return _IdEmpresa; }
            set { _IdEmpresa = value; }
        }
        public string Razon
        {
            get { return _Razon; }
            set { _Razon = value; }
        }
        public bool Estado
        {
            get { return _Estado; }
            set { _Estado = value; }
        }
        public string Alias
        {
            get { return _Alias; }
            set { _Alias = value; }
        }
    }
}
