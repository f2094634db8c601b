/*
 * Holds the Database that every DAO method reaches through the DataBase property; it is created
 * from the "SIA_DB" configuration entry or passed in, and it can be replaced later.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
namespace Caltavan.Comun.DAO
{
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
