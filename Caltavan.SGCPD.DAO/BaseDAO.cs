/*
 * Holds the Enterprise Library Database that derived data-access classes run commands against. The
 * parameterless constructor builds it from the configured "SIA_DB" entry, the other takes a
 * supplied instance, and the DataBase property can replace it later.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;

namespace Caltavan.SGCPD.DAO
{
    /// <summary>
    /// Clase que defina los métodos básicos para la persistencia de datos
    /// </summary>

    public abstract class BaseDAO
    {
        protected Database m_database;
        protected BaseDAO()
        {
            m_database = DatabaseFactory.CreateDatabase("SIA_DB");
        }

        protected BaseDAO(Database database)
        {
            m_database = database;
        }

        public Database DataBase
        {
            get
            {
                return m_database;
            }
            set
            {
                m_database = value;
            }
        }
    }
}
