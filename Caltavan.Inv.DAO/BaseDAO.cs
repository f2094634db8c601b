/*
 * Holds the Enterprise Library Database that derived data-access classes run commands on: by
 * default the one configured as "SIA_DB", or one supplied by constructor or property.
 */
using System.Data.SqlClient;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Caltavan.Inv.DAO
{
    public abstract class BaseDAO
    {
        protected Database m_database;
        protected BaseDAO()
        { m_database = DatabaseFactory.CreateDatabase("SIA_DB"); }
        protected BaseDAO(Database database) { m_database = database; }
        public Database DataBase
        {
            get { return m_database; }
            set { m_database = value; }
        }
    }
}
